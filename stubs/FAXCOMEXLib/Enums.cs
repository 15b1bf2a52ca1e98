// スタンドイン（stand-in）: Windows FAX サービスの COM API「FAXCOMEx 1.0 Type Library」(FAXCOMEXLib) の代わり。
// このファイルは呼び出し側が使う列挙型とその値だけを持つ（値は FAX サービス API の定義と同じ）。
// 全体の説明は FaxServer.cs の先頭を参照。
using System;

namespace FAXCOMEXLib
{
    /// <summary>ListenToServerEvents で受け取るイベントの種類</summary>
    [Flags]
    public enum FAX_SERVER_EVENTS_TYPE_ENUM
    {
        fsetNONE = 0,
        fsetIN_QUEUE = 1,
        fsetOUT_QUEUE = 2,
        fsetCONFIG = 4,
        fsetACTIVITY = 8,
        fsetQUEUE_STATE = 16,
        fsetIN_ARCHIVE = 32,
        fsetOUT_ARCHIVE = 64,
        fsetFXSSVC_ENDED = 128,
        fsetDEVICE_STATUS = 256,
        fsetINCOMING_CALL = 512,
    }

    /// <summary>ジョブの状態（ビットの組み合わせ）</summary>
    [Flags]
    public enum FAX_JOB_STATUS_ENUM
    {
        fjsPENDING = 0x1,
        fjsINPROGRESS = 0x2,
        fjsFAILED = 0x8,
        fjsPAUSED = 0x10,
        fjsNOLINE = 0x20,
        fjsRETRYING = 0x40,
        fjsRETRIES_EXCEEDED = 0x80,
        fjsCOMPLETED = 0x100,
        fjsCANCELED = 0x200,
        fjsCANCELING = 0x400,
        fjsROUTING = 0x800,
    }

    /// <summary>ジョブの拡張状態</summary>
    public enum FAX_JOB_EXTENDED_STATUS_ENUM
    {
        fjesNONE = 0,
        fjesDISCONNECTED = 1,
        fjesINITIALIZING = 2,
        fjesDIALING = 3,
        fjesTRANSMITTING = 4,
        fjesANSWERED = 5,
        fjesRECEIVING = 6,
        fjesLINE_UNAVAILABLE = 7,
        fjesBUSY = 8,
        fjesNO_ANSWER = 9,
        fjesBAD_ADDRESS = 10,
        fjesNO_DIAL_TONE = 11,
        fjesFATAL_ERROR = 12,
        fjesCALL_DELAYED = 13,
        fjesCALL_BLACKLISTED = 14,
        fjesNOT_FAX_CALL = 15,
        fjesPARTIALLY_RECEIVED = 16,
        fjesHANDLED = 17,
        fjesCALL_COMPLETED = 18,
        fjesCALL_ABORTED = 19,
    }

    /// <summary>送信の優先度</summary>
    public enum FAX_PRIORITY_TYPE_ENUM
    {
        fptLOW = 0,
        fptNORMAL = 1,
        fptHIGH = 2,
    }

    /// <summary>送達確認の種類</summary>
    public enum FAX_RECEIPT_TYPE_ENUM
    {
        /// <summary>
        /// frtNONE is the only receipt type in this stub; FAXCOMEXLib also defines frtMAIL and
        /// frtMSGBOX.
        /// </summary>
        frtNONE = 0,
    }

    /// <summary>送信の予定</summary>
    public enum FAX_SCHEDULE_TYPE_ENUM
    {
        /// <summary>
        /// FAXCOMEXLib also has fstDISCOUNT_PERIOD, which this stub lacks.
        /// </summary>
        fstNOW = 0,
        fstSPECIFIC_TIME = 1,
    }

    /// <summary>表紙の種類</summary>
    public enum FAX_COVERPAGE_TYPE_ENUM
    {
        fcptNONE = 0,
        fcptLOCAL = 1,
        fcptSERVER = 2,
    }
}
