// スタンドイン（stand-in）: ひかりFAX電話CTIスマートコネクトの Windows サービス (SmartConnectService_FAX) の代わり。
// CTIサーバーの PC で動き、サーバー間データコピー (WCF_Connect) にドキュメントフォルダーの場所と
// ファイルの中身を渡す WCF サービス。コントラクトはクライアントのサービス参照
// (SmartConnectServiceReference) と同じ名前・名前空間にする。
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace SmartConnectService_FAX_Library
{
    [ServiceContract]
    public interface ISmartConnectService_FAXLibrary
    {
        [OperationContract]
        ItemInfo GetItem();

        [OperationContract]
        Stream GetStream(string path);
    }

    [DataContract]
    public class ItemInfo
    {
        // サービスを動かしているユーザーのドキュメントフォルダー（末尾に区切り文字なし）
        [DataMember]
        public string MyDocument { get; set; }
    }

    public class SmartConnectService_FAXLibrary : ISmartConnectService_FAXLibrary
    {
        public ItemInfo GetItem()
        {
            Console.WriteLine(DateTime.Now + "  GetItem");
            return new ItemInfo { MyDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal) };
        }

        // ファイルの中身を返す（送り終わると WCF がストリームを閉じる）
        public Stream GetStream(string path)
        {
            Console.WriteLine(DateTime.Now + "  GetStream " + path);
            return File.OpenRead(path);
        }
    }
}
