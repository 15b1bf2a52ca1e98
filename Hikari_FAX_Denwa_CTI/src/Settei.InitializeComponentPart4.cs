/*
 * Lays out the settings form's access-restriction, auto-answer, LINE notification and maintenance
 * panels, wires their event handlers, then adds the panels to the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using log4net;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Data.SqlServerCe;
using Newtonsoft.Json.Linq;
using AutoUpdaterDotNET;

namespace Hikari_FAX_Denwa_CTI
{
    public partial class Settei : Form
    {
        #region コンポーネント初期化
        /// <summary>
        /// Each top-level panel here sits at 217,12 with size 521x394, so the panels overlap in one
        /// area.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Settei));
            // 
            // label74
            // 
            this.label74.Location = new System.Drawing.Point(26, 109);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(83, 12);
            this.label74.TabIndex = 118;
            this.label74.Text = "アカウントの種類";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(26, 54);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(93, 12);
            this.label75.TabIndex = 116;
            this.label75.Text = "電子メールアドレス";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(26, 31);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(29, 12);
            this.label76.TabIndex = 115;
            this.label76.Text = "名前";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label77.Location = new System.Drawing.Point(12, 204);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(168, 12);
            this.label77.TabIndex = 123;
            this.label77.Text = "メールサーバーへのログオン情報";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label78.Location = new System.Drawing.Point(12, 88);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(75, 12);
            this.label78.TabIndex = 117;
            this.label78.Text = "サーバー情報";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label79.Location = new System.Drawing.Point(12, 11);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(64, 12);
            this.label79.TabIndex = 114;
            this.label79.Text = "ユーザ情報";
            // 
            // pan_access_seigen
            // 
            this.pan_access_seigen.BackColor = System.Drawing.SystemColors.Window;
            this.pan_access_seigen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_access_seigen.Controls.Add(this.chk_access_seigen);
            this.pan_access_seigen.Controls.Add(this.client_access_pan);
            this.pan_access_seigen.Location = new System.Drawing.Point(217, 12);
            this.pan_access_seigen.Name = "pan_access_seigen";
            this.pan_access_seigen.Size = new System.Drawing.Size(521, 394);
            this.pan_access_seigen.TabIndex = 39;
            // 
            // chk_access_seigen
            // 
            this.chk_access_seigen.AutoSize = true;
            this.chk_access_seigen.Location = new System.Drawing.Point(294, 7);
            this.chk_access_seigen.Name = "chk_access_seigen";
            this.chk_access_seigen.Size = new System.Drawing.Size(220, 16);
            this.chk_access_seigen.TabIndex = 1;
            this.chk_access_seigen.Text = "クライアントアクセス制限機能を有効にする";
            this.chk_access_seigen.UseVisualStyleBackColor = true;
            this.chk_access_seigen.CheckedChanged += new System.EventHandler(this.chk_access_seigen_CheckedChanged);
            // 
            // client_access_pan
            // 
            this.client_access_pan.Controls.Add(this.label82);
            this.client_access_pan.Controls.Add(this.txt_ca_id);
            this.client_access_pan.Controls.Add(this.label80);
            this.client_access_pan.Controls.Add(this.txt_ca_mac_addr);
            this.client_access_pan.Controls.Add(this.label81);
            this.client_access_pan.Controls.Add(this.txt_ca_ip_addr);
            this.client_access_pan.Controls.Add(this.label86);
            this.client_access_pan.Controls.Add(this.txt_ca_passwd);
            this.client_access_pan.Controls.Add(this.label93);
            this.client_access_pan.Controls.Add(this.dgv_ca_ichiran);
            this.client_access_pan.Controls.Add(this.btn_ca_new);
            this.client_access_pan.Controls.Add(this.btn_ca_Insert);
            this.client_access_pan.Controls.Add(this.btn_ca_delete);
            this.client_access_pan.Location = new System.Drawing.Point(7, 27);
            this.client_access_pan.Name = "client_access_pan";
            this.client_access_pan.Size = new System.Drawing.Size(505, 358);
            this.client_access_pan.TabIndex = 50;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.ForeColor = System.Drawing.Color.Red;
            this.label82.Location = new System.Drawing.Point(207, 304);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(280, 12);
            this.label82.TabIndex = 62;
            this.label82.Text = "※ID順に照合し、最初の条件に適合すればOKとなります。";
            // 
            // txt_ca_id
            // 
            this.txt_ca_id.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txt_ca_id.Location = new System.Drawing.Point(38, 274);
            this.txt_ca_id.MaxLength = 5;
            this.txt_ca_id.Name = "txt_ca_id";
            this.txt_ca_id.Size = new System.Drawing.Size(66, 19);
            this.txt_ca_id.TabIndex = 61;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(23, 259);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(16, 12);
            this.label80.TabIndex = 60;
            this.label80.Text = "ID";
            // 
            // txt_ca_mac_addr
            // 
            this.txt_ca_mac_addr.Location = new System.Drawing.Point(259, 274);
            this.txt_ca_mac_addr.MaxLength = 30;
            this.txt_ca_mac_addr.Name = "txt_ca_mac_addr";
            this.txt_ca_mac_addr.Size = new System.Drawing.Size(100, 19);
            this.txt_ca_mac_addr.TabIndex = 57;
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(244, 259);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(66, 12);
            this.label81.TabIndex = 56;
            this.label81.Text = "MACアドレス";
            // 
            // txt_ca_ip_addr
            // 
            this.txt_ca_ip_addr.Location = new System.Drawing.Point(132, 274);
            this.txt_ca_ip_addr.MaxLength = 30;
            this.txt_ca_ip_addr.Name = "txt_ca_ip_addr";
            this.txt_ca_ip_addr.Size = new System.Drawing.Size(100, 19);
            this.txt_ca_ip_addr.TabIndex = 55;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(117, 259);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(51, 12);
            this.label86.TabIndex = 54;
            this.label86.Text = "IPアドレス";
            // 
            // txt_ca_passwd
            // 
            this.txt_ca_passwd.Location = new System.Drawing.Point(387, 274);
            this.txt_ca_passwd.MaxLength = 20;
            this.txt_ca_passwd.Name = "txt_ca_passwd";
            this.txt_ca_passwd.PasswordChar = '*';
            this.txt_ca_passwd.Size = new System.Drawing.Size(100, 19);
            this.txt_ca_passwd.TabIndex = 59;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(372, 259);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(52, 12);
            this.label93.TabIndex = 58;
            this.label93.Text = "パスワード";
            // 
            // dgv_ca_ichiran
            // 
            this.dgv_ca_ichiran.AllowUserToAddRows = false;
            this.dgv_ca_ichiran.AllowUserToDeleteRows = false;
            this.dgv_ca_ichiran.AllowUserToOrderColumns = true;
            this.dgv_ca_ichiran.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ca_ichiran.Location = new System.Drawing.Point(16, 6);
            this.dgv_ca_ichiran.MultiSelect = false;
            this.dgv_ca_ichiran.Name = "dgv_ca_ichiran";
            this.dgv_ca_ichiran.ReadOnly = true;
            this.dgv_ca_ichiran.RowTemplate.Height = 21;
            this.dgv_ca_ichiran.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_ca_ichiran.Size = new System.Drawing.Size(471, 232);
            this.dgv_ca_ichiran.TabIndex = 53;
            this.dgv_ca_ichiran.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_ca_ichiran_CellClick);
            // 
            // btn_ca_new
            // 
            this.btn_ca_new.Location = new System.Drawing.Point(329, 329);
            this.btn_ca_new.Name = "btn_ca_new";
            this.btn_ca_new.Size = new System.Drawing.Size(50, 23);
            this.btn_ca_new.TabIndex = 50;
            this.btn_ca_new.Text = "新規";
            this.btn_ca_new.UseVisualStyleBackColor = true;
            this.btn_ca_new.Click += new System.EventHandler(this.btn_ca_new_Click);
            // 
            // btn_ca_Insert
            // 
            this.btn_ca_Insert.Location = new System.Drawing.Point(437, 329);
            this.btn_ca_Insert.Name = "btn_ca_Insert";
            this.btn_ca_Insert.Size = new System.Drawing.Size(50, 23);
            this.btn_ca_Insert.TabIndex = 52;
            this.btn_ca_Insert.Text = "登録";
            this.btn_ca_Insert.UseVisualStyleBackColor = true;
            this.btn_ca_Insert.Click += new System.EventHandler(this.btn_ca_insert_Click);
            // 
            // btn_ca_delete
            // 
            this.btn_ca_delete.Location = new System.Drawing.Point(383, 329);
            this.btn_ca_delete.Name = "btn_ca_delete";
            this.btn_ca_delete.Size = new System.Drawing.Size(50, 23);
            this.btn_ca_delete.TabIndex = 51;
            this.btn_ca_delete.Text = "削除";
            this.btn_ca_delete.UseVisualStyleBackColor = true;
            this.btn_ca_delete.Click += new System.EventHandler(this.btn_ca_delete_Click);
            // 
            // pan_jidou_outou_tensou
            // 
            this.pan_jidou_outou_tensou.BackColor = System.Drawing.SystemColors.Window;
            this.pan_jidou_outou_tensou.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_jidou_outou_tensou.Controls.Add(this.label83);
            this.pan_jidou_outou_tensou.Controls.Add(this.lbl_tensousaki_sip_addr);
            this.pan_jidou_outou_tensou.Controls.Add(this.txt_tensousaki_sip_addr);
            this.pan_jidou_outou_tensou.Controls.Add(this.chk_jidou_tensou);
            this.pan_jidou_outou_tensou.Controls.Add(this.lbl_jidou_tensou);
            this.pan_jidou_outou_tensou.Controls.Add(this.panel3);
            this.pan_jidou_outou_tensou.Location = new System.Drawing.Point(217, 12);
            this.pan_jidou_outou_tensou.Name = "pan_jidou_outou_tensou";
            this.pan_jidou_outou_tensou.Size = new System.Drawing.Size(521, 394);
            this.pan_jidou_outou_tensou.TabIndex = 14;
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(8, 11);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(89, 12);
            this.label83.TabIndex = 7;
            this.label83.Text = "【自動応答設定】";
            // 
            // lbl_tensousaki_sip_addr
            // 
            this.lbl_tensousaki_sip_addr.AutoSize = true;
            this.lbl_tensousaki_sip_addr.Location = new System.Drawing.Point(66, 351);
            this.lbl_tensousaki_sip_addr.Name = "lbl_tensousaki_sip_addr";
            this.lbl_tensousaki_sip_addr.Size = new System.Drawing.Size(94, 12);
            this.lbl_tensousaki_sip_addr.TabIndex = 3;
            this.lbl_tensousaki_sip_addr.Text = "転送先SIPアドレス";
            // 
            // txt_tensousaki_sip_addr
            // 
            this.txt_tensousaki_sip_addr.Location = new System.Drawing.Point(199, 348);
            this.txt_tensousaki_sip_addr.MaxLength = 100;
            this.txt_tensousaki_sip_addr.Name = "txt_tensousaki_sip_addr";
            this.txt_tensousaki_sip_addr.Size = new System.Drawing.Size(286, 19);
            this.txt_tensousaki_sip_addr.TabIndex = 4;
            // 
            // chk_jidou_tensou
            // 
            this.chk_jidou_tensou.AutoSize = true;
            this.chk_jidou_tensou.Location = new System.Drawing.Point(29, 326);
            this.chk_jidou_tensou.Name = "chk_jidou_tensou";
            this.chk_jidou_tensou.Size = new System.Drawing.Size(278, 16);
            this.chk_jidou_tensou.TabIndex = 2;
            this.chk_jidou_tensou.Text = "自動応答後に別のSIP電話機へ通話を自動転送する";
            this.chk_jidou_tensou.UseVisualStyleBackColor = true;
            this.chk_jidou_tensou.CheckedChanged += new System.EventHandler(this.chk_jidou_tensou_CheckedChanged);
            // 
            // lbl_jidou_tensou
            // 
            this.lbl_jidou_tensou.AutoSize = true;
            this.lbl_jidou_tensou.Location = new System.Drawing.Point(8, 300);
            this.lbl_jidou_tensou.Name = "lbl_jidou_tensou";
            this.lbl_jidou_tensou.Size = new System.Drawing.Size(159, 12);
            this.lbl_jidou_tensou.TabIndex = 1;
            this.lbl_jidou_tensou.Text = "【自動応答後の自動転送設定】";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbtn_onsei_gousei);
            this.panel3.Controls.Add(this.txt_onsei_mongon);
            this.panel3.Controls.Add(this.rbtn_muon_outou);
            this.panel3.Controls.Add(this.pan_onsei_file);
            this.panel3.Controls.Add(this.rbtn_outou_nashi);
            this.panel3.Controls.Add(this.rbtn_onsei_file);
            this.panel3.Location = new System.Drawing.Point(17, 26);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(492, 252);
            this.panel3.TabIndex = 0;
            // 
            // rbtn_onsei_gousei
            // 
            this.rbtn_onsei_gousei.AutoSize = true;
            this.rbtn_onsei_gousei.Location = new System.Drawing.Point(11, 11);
            this.rbtn_onsei_gousei.Name = "rbtn_onsei_gousei";
            this.rbtn_onsei_gousei.Size = new System.Drawing.Size(194, 16);
            this.rbtn_onsei_gousei.TabIndex = 0;
            this.rbtn_onsei_gousei.TabStop = true;
            this.rbtn_onsei_gousei.Text = "音声合成ガイダンスで自動応答する";
            this.rbtn_onsei_gousei.UseVisualStyleBackColor = true;
            this.rbtn_onsei_gousei.CheckedChanged += new System.EventHandler(this.rbtn_onsei_gousei_CheckedChanged);
            // 
            // txt_onsei_mongon
            // 
            this.txt_onsei_mongon.Location = new System.Drawing.Point(24, 33);
            this.txt_onsei_mongon.MaxLength = 1000;
            this.txt_onsei_mongon.Multiline = true;
            this.txt_onsei_mongon.Name = "txt_onsei_mongon";
            this.txt_onsei_mongon.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_onsei_mongon.Size = new System.Drawing.Size(455, 60);
            this.txt_onsei_mongon.TabIndex = 1;
            // 
            // rbtn_muon_outou
            // 
            this.rbtn_muon_outou.AutoSize = true;
            this.rbtn_muon_outou.Location = new System.Drawing.Point(11, 190);
            this.rbtn_muon_outou.Name = "rbtn_muon_outou";
            this.rbtn_muon_outou.Size = new System.Drawing.Size(124, 16);
            this.rbtn_muon_outou.TabIndex = 4;
            this.rbtn_muon_outou.TabStop = true;
            this.rbtn_muon_outou.Text = "無音で自動応答する";
            this.rbtn_muon_outou.UseVisualStyleBackColor = true;
            this.rbtn_muon_outou.CheckedChanged += new System.EventHandler(this.rbtn_muon_outou_CheckedChanged);
            // 
            // pan_onsei_file
            // 
            this.pan_onsei_file.Controls.Add(this.lbl_onsei_wav_fname);
            this.pan_onsei_file.Controls.Add(this.btn_onsei_wav_select);
            this.pan_onsei_file.Controls.Add(this.txt_onsei_wav_fname);
            this.pan_onsei_file.Location = new System.Drawing.Point(24, 140);
            this.pan_onsei_file.Name = "pan_onsei_file";
            this.pan_onsei_file.Size = new System.Drawing.Size(392, 28);
            this.pan_onsei_file.TabIndex = 3;
            // 
            // lbl_onsei_wav_fname
            // 
            this.lbl_onsei_wav_fname.AutoSize = true;
            this.lbl_onsei_wav_fname.Location = new System.Drawing.Point(7, 7);
            this.lbl_onsei_wav_fname.Name = "lbl_onsei_wav_fname";
            this.lbl_onsei_wav_fname.Size = new System.Drawing.Size(70, 12);
            this.lbl_onsei_wav_fname.TabIndex = 0;
            this.lbl_onsei_wav_fname.Text = "WAVファイル：";
            // 
            // btn_onsei_wav_select
            // 
            this.btn_onsei_wav_select.Location = new System.Drawing.Point(353, 2);
            this.btn_onsei_wav_select.Name = "btn_onsei_wav_select";
            this.btn_onsei_wav_select.Size = new System.Drawing.Size(30, 23);
            this.btn_onsei_wav_select.TabIndex = 2;
            this.btn_onsei_wav_select.Text = "…";
            this.btn_onsei_wav_select.UseVisualStyleBackColor = true;
            this.btn_onsei_wav_select.Click += new System.EventHandler(this.btn_onsei_wav_select_Click);
            // 
            // txt_onsei_wav_fname
            // 
            this.txt_onsei_wav_fname.Location = new System.Drawing.Point(84, 4);
            this.txt_onsei_wav_fname.MaxLength = 255;
            this.txt_onsei_wav_fname.Name = "txt_onsei_wav_fname";
            this.txt_onsei_wav_fname.ReadOnly = true;
            this.txt_onsei_wav_fname.Size = new System.Drawing.Size(263, 19);
            this.txt_onsei_wav_fname.TabIndex = 1;
            // 
            // rbtn_outou_nashi
            // 
            this.rbtn_outou_nashi.AutoSize = true;
            this.rbtn_outou_nashi.Location = new System.Drawing.Point(11, 219);
            this.rbtn_outou_nashi.Name = "rbtn_outou_nashi";
            this.rbtn_outou_nashi.Size = new System.Drawing.Size(100, 16);
            this.rbtn_outou_nashi.TabIndex = 5;
            this.rbtn_outou_nashi.TabStop = true;
            this.rbtn_outou_nashi.Text = "自動応答しない";
            this.rbtn_outou_nashi.UseVisualStyleBackColor = true;
            this.rbtn_outou_nashi.CheckedChanged += new System.EventHandler(this.rbtn_outou_nashi_CheckedChanged);
            // 
            // rbtn_onsei_file
            // 
            this.rbtn_onsei_file.AutoSize = true;
            this.rbtn_onsei_file.Location = new System.Drawing.Point(11, 117);
            this.rbtn_onsei_file.Name = "rbtn_onsei_file";
            this.rbtn_onsei_file.Size = new System.Drawing.Size(158, 16);
            this.rbtn_onsei_file.TabIndex = 2;
            this.rbtn_onsei_file.TabStop = true;
            this.rbtn_onsei_file.Text = "音声ファイルで自動応答する";
            this.rbtn_onsei_file.UseVisualStyleBackColor = true;
            this.rbtn_onsei_file.CheckedChanged += new System.EventHandler(this.rbtn_onsei_file_CheckedChanged);
            // 
            // pan_line_fax_tsuuchi
            // 
            this.pan_line_fax_tsuuchi.BackColor = System.Drawing.SystemColors.Window;
            this.pan_line_fax_tsuuchi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_line_fax_tsuuchi.Controls.Add(this.label84);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label85);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label87);
            this.pan_line_fax_tsuuchi.Controls.Add(this.cmb_line_syurui_3);
            this.pan_line_fax_tsuuchi.Controls.Add(this.cmb_line_syurui_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.cmb_line_syurui_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.lbl_line_fax_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.lbl_line_tyakushin_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.btn_line_customize_fax);
            this.pan_line_fax_tsuuchi.Controls.Add(this.lbl_line_fax_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.lbl_line_tyakushin_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.groupBox6);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_fax_title);
            this.pan_line_fax_tsuuchi.Controls.Add(this.btn_line_customize);
            this.pan_line_fax_tsuuchi.Controls.Add(this.rbtn_line_customize);
            this.pan_line_fax_tsuuchi.Controls.Add(this.rbtn_line_kitei);
            this.pan_line_fax_tsuuchi.Controls.Add(this.groupBox7);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_title);
            this.pan_line_fax_tsuuchi.Controls.Add(this.lbl_line_title);
            this.pan_line_fax_tsuuchi.Controls.Add(this.chk_line_3);
            this.pan_line_fax_tsuuchi.Controls.Add(this.chk_line_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.chk_line_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label94);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_access_token_3);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label96);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_access_token_2);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label98);
            this.pan_line_fax_tsuuchi.Controls.Add(this.txt_line_access_token_1);
            this.pan_line_fax_tsuuchi.Controls.Add(this.label100);
            this.pan_line_fax_tsuuchi.Location = new System.Drawing.Point(217, 12);
            this.pan_line_fax_tsuuchi.Name = "pan_line_fax_tsuuchi";
            this.pan_line_fax_tsuuchi.Size = new System.Drawing.Size(521, 394);
            this.pan_line_fax_tsuuchi.TabIndex = 40;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label84.Location = new System.Drawing.Point(408, 112);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(59, 12);
            this.label84.TabIndex = 19;
            this.label84.Text = "通知種類3";
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label85.Location = new System.Drawing.Point(408, 66);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(59, 12);
            this.label85.TabIndex = 12;
            this.label85.Text = "通知種類2";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label87.Location = new System.Drawing.Point(408, 20);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(59, 12);
            this.label87.TabIndex = 5;
            this.label87.Text = "通知種類1";
            // 
            // cmb_line_syurui_3
            // 
            this.cmb_line_syurui_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_line_syurui_3.FormattingEnabled = true;
            this.cmb_line_syurui_3.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.cmb_line_syurui_3.Location = new System.Drawing.Point(416, 130);
            this.cmb_line_syurui_3.Name = "cmb_line_syurui_3";
            this.cmb_line_syurui_3.Size = new System.Drawing.Size(84, 20);
            this.cmb_line_syurui_3.TabIndex = 20;
            // 
            // cmb_line_syurui_2
            // 
            this.cmb_line_syurui_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_line_syurui_2.FormattingEnabled = true;
            this.cmb_line_syurui_2.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.cmb_line_syurui_2.Location = new System.Drawing.Point(416, 84);
            this.cmb_line_syurui_2.Name = "cmb_line_syurui_2";
            this.cmb_line_syurui_2.Size = new System.Drawing.Size(84, 20);
            this.cmb_line_syurui_2.TabIndex = 13;
            // 
            // cmb_line_syurui_1
            // 
            this.cmb_line_syurui_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_line_syurui_1.FormattingEnabled = true;
            this.cmb_line_syurui_1.Items.AddRange(new object[] {
            "着信のみ",
            "FAXのみ",
            "両方"});
            this.cmb_line_syurui_1.Location = new System.Drawing.Point(416, 38);
            this.cmb_line_syurui_1.Name = "cmb_line_syurui_1";
            this.cmb_line_syurui_1.Size = new System.Drawing.Size(84, 20);
            this.cmb_line_syurui_1.TabIndex = 6;
            // 
            // lbl_line_fax_2
            // 
            this.lbl_line_fax_2.AutoSize = true;
            this.lbl_line_fax_2.Location = new System.Drawing.Point(50, 354);
            this.lbl_line_fax_2.Name = "lbl_line_fax_2";
            this.lbl_line_fax_2.Size = new System.Drawing.Size(39, 12);
            this.lbl_line_fax_2.TabIndex = 31;
            this.lbl_line_fax_2.Text = "（FAX）";
            // 
            // lbl_line_tyakushin_2
            // 
            this.lbl_line_tyakushin_2.AutoSize = true;
            this.lbl_line_tyakushin_2.Location = new System.Drawing.Point(50, 325);
            this.lbl_line_tyakushin_2.Name = "lbl_line_tyakushin_2";
            this.lbl_line_tyakushin_2.Size = new System.Drawing.Size(41, 12);
            this.lbl_line_tyakushin_2.TabIndex = 29;
            this.lbl_line_tyakushin_2.Text = "（着信）";
            // 
            // btn_line_customize_fax
            // 
            this.btn_line_customize_fax.Location = new System.Drawing.Point(95, 349);
            this.btn_line_customize_fax.Name = "btn_line_customize_fax";
            this.btn_line_customize_fax.Size = new System.Drawing.Size(222, 23);
            this.btn_line_customize_fax.TabIndex = 32;
            this.btn_line_customize_fax.Text = "LINEメッセージの定義をカスタマイズする";
            this.btn_line_customize_fax.UseVisualStyleBackColor = true;
            this.btn_line_customize_fax.Click += new System.EventHandler(this.btn_line_customize_fax_Click);
            // 
            // lbl_line_fax_1
            // 
            this.lbl_line_fax_1.AutoSize = true;
            this.lbl_line_fax_1.Location = new System.Drawing.Point(50, 270);
            this.lbl_line_fax_1.Name = "lbl_line_fax_1";
            this.lbl_line_fax_1.Size = new System.Drawing.Size(39, 12);
            this.lbl_line_fax_1.TabIndex = 26;
            this.lbl_line_fax_1.Text = "（FAX）";
            // 
            // lbl_line_tyakushin_1
            // 
            this.lbl_line_tyakushin_1.AutoSize = true;
            this.lbl_line_tyakushin_1.Location = new System.Drawing.Point(50, 245);
            this.lbl_line_tyakushin_1.Name = "lbl_line_tyakushin_1";
            this.lbl_line_tyakushin_1.Size = new System.Drawing.Size(41, 12);
            this.lbl_line_tyakushin_1.TabIndex = 24;
            this.lbl_line_tyakushin_1.Text = "（着信）";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbtn_line_tsuuchi_fax_TX);
            this.groupBox6.Controls.Add(this.rbtn_line_tsuuchi_fax_TXRX);
            this.groupBox6.Controls.Add(this.rbtn_line_tsuuchi_fax_RX);
            this.groupBox6.Location = new System.Drawing.Point(330, 253);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(169, 89);
            this.groupBox6.TabIndex = 34;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "FAX送受信の通知";
            // 
            // rbtn_line_tsuuchi_fax_TX
            // 
            this.rbtn_line_tsuuchi_fax_TX.AutoSize = true;
            this.rbtn_line_tsuuchi_fax_TX.Location = new System.Drawing.Point(17, 61);
            this.rbtn_line_tsuuchi_fax_TX.Name = "rbtn_line_tsuuchi_fax_TX";
            this.rbtn_line_tsuuchi_fax_TX.Size = new System.Drawing.Size(141, 16);
            this.rbtn_line_tsuuchi_fax_TX.TabIndex = 2;
            this.rbtn_line_tsuuchi_fax_TX.TabStop = true;
            this.rbtn_line_tsuuchi_fax_TX.Text = "FAX送信後のみ知らせる";
            this.rbtn_line_tsuuchi_fax_TX.UseVisualStyleBackColor = true;
            // 
            // rbtn_line_tsuuchi_fax_TXRX
            // 
            this.rbtn_line_tsuuchi_fax_TXRX.AutoSize = true;
            this.rbtn_line_tsuuchi_fax_TXRX.Location = new System.Drawing.Point(17, 18);
            this.rbtn_line_tsuuchi_fax_TXRX.Name = "rbtn_line_tsuuchi_fax_TXRX";
            this.rbtn_line_tsuuchi_fax_TXRX.Size = new System.Drawing.Size(141, 16);
            this.rbtn_line_tsuuchi_fax_TXRX.TabIndex = 0;
            this.rbtn_line_tsuuchi_fax_TXRX.TabStop = true;
            this.rbtn_line_tsuuchi_fax_TXRX.Text = "FAX送受信後に知らせる";
            this.rbtn_line_tsuuchi_fax_TXRX.UseVisualStyleBackColor = true;
            // 
            // rbtn_line_tsuuchi_fax_RX
            // 
            this.rbtn_line_tsuuchi_fax_RX.AutoSize = true;
            this.rbtn_line_tsuuchi_fax_RX.Location = new System.Drawing.Point(17, 39);
            this.rbtn_line_tsuuchi_fax_RX.Name = "rbtn_line_tsuuchi_fax_RX";
            this.rbtn_line_tsuuchi_fax_RX.Size = new System.Drawing.Size(141, 16);
            this.rbtn_line_tsuuchi_fax_RX.TabIndex = 1;
            this.rbtn_line_tsuuchi_fax_RX.TabStop = true;
            this.rbtn_line_tsuuchi_fax_RX.Text = "FAX受信後のみ知らせる";
            this.rbtn_line_tsuuchi_fax_RX.UseVisualStyleBackColor = true;
            // 
            // txt_line_fax_title
            // 
            this.txt_line_fax_title.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_line_fax_title.Location = new System.Drawing.Point(95, 267);
            this.txt_line_fax_title.MaxLength = 255;
            this.txt_line_fax_title.Name = "txt_line_fax_title";
            this.txt_line_fax_title.Size = new System.Drawing.Size(222, 19);
            this.txt_line_fax_title.TabIndex = 27;
            // 
            // btn_line_customize
            // 
            this.btn_line_customize.Location = new System.Drawing.Point(95, 320);
            this.btn_line_customize.Name = "btn_line_customize";
            this.btn_line_customize.Size = new System.Drawing.Size(222, 23);
            this.btn_line_customize.TabIndex = 30;
            this.btn_line_customize.Text = "LINEメッセージの定義をカスタマイズする";
            this.btn_line_customize.UseVisualStyleBackColor = true;
            this.btn_line_customize.Click += new System.EventHandler(this.btn_line_customize_Click);
            // 
            // rbtn_line_customize
            // 
            this.rbtn_line_customize.AutoSize = true;
            this.rbtn_line_customize.Location = new System.Drawing.Point(32, 300);
            this.rbtn_line_customize.Name = "rbtn_line_customize";
            this.rbtn_line_customize.Size = new System.Drawing.Size(192, 16);
            this.rbtn_line_customize.TabIndex = 28;
            this.rbtn_line_customize.TabStop = true;
            this.rbtn_line_customize.Text = "カスタマイズしたメッセージを通知する";
            this.rbtn_line_customize.UseVisualStyleBackColor = true;
            this.rbtn_line_customize.CheckedChanged += new System.EventHandler(this.rbtn_line_customize_CheckedChanged);
            // 
            // rbtn_line_kitei
            // 
            this.rbtn_line_kitei.AutoSize = true;
            this.rbtn_line_kitei.Location = new System.Drawing.Point(32, 201);
            this.rbtn_line_kitei.Name = "rbtn_line_kitei";
            this.rbtn_line_kitei.Size = new System.Drawing.Size(154, 16);
            this.rbtn_line_kitei.TabIndex = 22;
            this.rbtn_line_kitei.TabStop = true;
            this.rbtn_line_kitei.Text = "既定のメッセージを通知する";
            this.rbtn_line_kitei.UseVisualStyleBackColor = true;
            this.rbtn_line_kitei.CheckedChanged += new System.EventHandler(this.rbtn_line_kitei_CheckedChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.rbtn_line_tsuuchi_all);
            this.groupBox7.Controls.Add(this.rbtn_line_tsuuchi_kokyaku);
            this.groupBox7.Location = new System.Drawing.Point(330, 173);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(170, 65);
            this.groupBox7.TabIndex = 33;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "着信・FAX送受信の通知";
            // 
            // rbtn_line_tsuuchi_all
            // 
            this.rbtn_line_tsuuchi_all.AutoSize = true;
            this.rbtn_line_tsuuchi_all.Location = new System.Drawing.Point(17, 18);
            this.rbtn_line_tsuuchi_all.Name = "rbtn_line_tsuuchi_all";
            this.rbtn_line_tsuuchi_all.Size = new System.Drawing.Size(91, 16);
            this.rbtn_line_tsuuchi_all.TabIndex = 0;
            this.rbtn_line_tsuuchi_all.TabStop = true;
            this.rbtn_line_tsuuchi_all.Text = "すべて知らせる";
            this.rbtn_line_tsuuchi_all.UseVisualStyleBackColor = true;
            // 
            // rbtn_line_tsuuchi_kokyaku
            // 
            this.rbtn_line_tsuuchi_kokyaku.AutoSize = true;
            this.rbtn_line_tsuuchi_kokyaku.Location = new System.Drawing.Point(17, 40);
            this.rbtn_line_tsuuchi_kokyaku.Name = "rbtn_line_tsuuchi_kokyaku";
            this.rbtn_line_tsuuchi_kokyaku.Size = new System.Drawing.Size(143, 16);
            this.rbtn_line_tsuuchi_kokyaku.TabIndex = 1;
            this.rbtn_line_tsuuchi_kokyaku.TabStop = true;
            this.rbtn_line_tsuuchi_kokyaku.Text = "顧客登録済のみ知らせる";
            this.rbtn_line_tsuuchi_kokyaku.UseVisualStyleBackColor = true;
            // 
            // txt_line_title
            // 
            this.txt_line_title.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txt_line_title.Location = new System.Drawing.Point(95, 242);
            this.txt_line_title.MaxLength = 255;
            this.txt_line_title.Name = "txt_line_title";
            this.txt_line_title.Size = new System.Drawing.Size(222, 19);
            this.txt_line_title.TabIndex = 25;
            // 
            // lbl_line_title
            // 
            this.lbl_line_title.AutoSize = true;
            this.lbl_line_title.Location = new System.Drawing.Point(42, 222);
            this.lbl_line_title.Name = "lbl_line_title";
            this.lbl_line_title.Size = new System.Drawing.Size(76, 12);
            this.lbl_line_title.TabIndex = 23;
            this.lbl_line_title.Text = "タイトル（件名）";
            // 
            // chk_line_3
            // 
            this.chk_line_3.AutoSize = true;
            this.chk_line_3.Location = new System.Drawing.Point(19, 112);
            this.chk_line_3.Name = "chk_line_3";
            this.chk_line_3.Size = new System.Drawing.Size(161, 16);
            this.chk_line_3.TabIndex = 14;
            this.chk_line_3.Text = "通知先LINEアクセストークン3";
            this.chk_line_3.UseVisualStyleBackColor = true;
            // 
            // chk_line_2
            // 
            this.chk_line_2.AutoSize = true;
            this.chk_line_2.Location = new System.Drawing.Point(19, 66);
            this.chk_line_2.Name = "chk_line_2";
            this.chk_line_2.Size = new System.Drawing.Size(161, 16);
            this.chk_line_2.TabIndex = 7;
            this.chk_line_2.Text = "通知先LINEアクセストークン2";
            this.chk_line_2.UseVisualStyleBackColor = true;
            // 
            // chk_line_1
            // 
            this.chk_line_1.AutoSize = true;
            this.chk_line_1.Location = new System.Drawing.Point(19, 20);
            this.chk_line_1.Name = "chk_line_1";
            this.chk_line_1.Size = new System.Drawing.Size(161, 16);
            this.chk_line_1.TabIndex = 0;
            this.chk_line_1.Text = "通知先LINEアクセストークン1";
            this.chk_line_1.UseVisualStyleBackColor = true;
            // 
            // label94
            // 
            this.label94.AutoSize = true;
            this.label94.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label94.Location = new System.Drawing.Point(17, 176);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(57, 12);
            this.label94.TabIndex = 21;
            this.label94.Text = "通知方法";
            // 
            // txt_line_access_token_3
            // 
            this.txt_line_access_token_3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_line_access_token_3.Location = new System.Drawing.Point(56, 130);
            this.txt_line_access_token_3.MaxLength = 60;
            this.txt_line_access_token_3.Name = "txt_line_access_token_3";
            this.txt_line_access_token_3.Size = new System.Drawing.Size(344, 19);
            this.txt_line_access_token_3.TabIndex = 16;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(36, 112);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(0, 12);
            this.label96.TabIndex = 15;
            // 
            // txt_line_access_token_2
            // 
            this.txt_line_access_token_2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_line_access_token_2.Location = new System.Drawing.Point(56, 84);
            this.txt_line_access_token_2.MaxLength = 60;
            this.txt_line_access_token_2.Name = "txt_line_access_token_2";
            this.txt_line_access_token_2.Size = new System.Drawing.Size(344, 19);
            this.txt_line_access_token_2.TabIndex = 9;
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(36, 68);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(0, 12);
            this.label98.TabIndex = 8;
            // 
            // txt_line_access_token_1
            // 
            this.txt_line_access_token_1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txt_line_access_token_1.Location = new System.Drawing.Point(56, 38);
            this.txt_line_access_token_1.MaxLength = 60;
            this.txt_line_access_token_1.Name = "txt_line_access_token_1";
            this.txt_line_access_token_1.Size = new System.Drawing.Size(344, 19);
            this.txt_line_access_token_1.TabIndex = 2;
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(36, 22);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(0, 12);
            this.label100.TabIndex = 1;
            // 
            // pan_mainte
            // 
            this.pan_mainte.BackColor = System.Drawing.SystemColors.Window;
            this.pan_mainte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pan_mainte.Controls.Add(this.btn_tyakureki_convert);
            this.pan_mainte.Location = new System.Drawing.Point(217, 12);
            this.pan_mainte.Name = "pan_mainte";
            this.pan_mainte.Size = new System.Drawing.Size(521, 394);
            this.pan_mainte.TabIndex = 41;
            // 
            // btn_tyakureki_convert
            // 
            this.btn_tyakureki_convert.Location = new System.Drawing.Point(20, 20);
            this.btn_tyakureki_convert.Name = "btn_tyakureki_convert";
            this.btn_tyakureki_convert.Size = new System.Drawing.Size(356, 23);
            this.btn_tyakureki_convert.TabIndex = 1;
            this.btn_tyakureki_convert.Text = "旧着信履歴データ　⇒　新着信履歴データ　　　コンバート";
            this.btn_tyakureki_convert.UseVisualStyleBackColor = true;
            this.btn_tyakureki_convert.Click += new System.EventHandler(this.btn_tyakureki_convert_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // Settei
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 461);
            this.Controls.Add(this.pan_mainte);
            this.Controls.Add(this.lst_selector);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_input);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pan_setsuzoku);
            this.Controls.Add(this.pan_status);
            this.Controls.Add(this.pan_jidou_outou_tensou);
            this.Controls.Add(this.pan_tyakushin_tsuchi);
            this.Controls.Add(this.pan_mail_to_fax);
            this.Controls.Add(this.pan_mail_account);
            this.Controls.Add(this.pan_jikyoku);
            this.Controls.Add(this.pan_popup);
            this.Controls.Add(this.pan_tel_kensaku);
            this.Controls.Add(this.pan_access_seigen);
            this.Controls.Add(this.pan_line_fax_tsuuchi);
            this.Controls.Add(this.pan_mail_fax_tsuuchi);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Settei";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ひかりFAX電話CTI　設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settei_FormClosing);
            this.Load += new System.EventHandler(this.Settei_Load);
            this.Shown += new System.EventHandler(this.Settei_Shown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pan_setsuzoku.ResumeLayout(false);
            this.pan_setsuzoku.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pan_popup.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trb_toumeido)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grp_mini_color.ResumeLayout(false);
            this.grp_mini_color.PerformLayout();
            this.grp_disp_posi2.ResumeLayout(false);
            this.grp_disp_posi2.PerformLayout();
            this.grp_disp_posi1.ResumeLayout(false);
            this.grp_disp_posi1.PerformLayout();
            this.pan_tyakushin_tsuchi.ResumeLayout(false);
            this.pan_tyakushin_tsuchi.PerformLayout();
            this.pan_onsei.ResumeLayout(false);
            this.pan_onsei.PerformLayout();
            this.pan_oto.ResumeLayout(false);
            this.pan_oto.PerformLayout();
            this.pan_status.ResumeLayout(false);
            this.pan_status.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ichiran)).EndInit();
            this.pan_mail_account.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tab_mail_1.ResumeLayout(false);
            this.tab_mail_1.PerformLayout();
            this.tab_mail_2.ResumeLayout(false);
            this.tab_mail_2.PerformLayout();
            this.tab_mail_3.ResumeLayout(false);
            this.tab_mail_3.PerformLayout();
            this.pan_jikyoku.ResumeLayout(false);
            this.pan_jikyoku.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_gaisen_ichiran)).EndInit();
            this.pan_tel_kensaku.ResumeLayout(false);
            this.pan_tel_kensaku.PerformLayout();
            this.pan_mail_fax_tsuuchi.ResumeLayout(false);
            this.pan_mail_fax_tsuuchi.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pan_mail_to_fax.ResumeLayout(false);
            this.pan_mail_to_fax.PerformLayout();
            this.m2f_tabControl.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.m2f_grp_uketsuke_kanou.ResumeLayout(false);
            this.m2f_grp_uketsuke_kanou.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.pan_access_seigen.ResumeLayout(false);
            this.pan_access_seigen.PerformLayout();
            this.client_access_pan.ResumeLayout(false);
            this.client_access_pan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ca_ichiran)).EndInit();
            this.pan_jidou_outou_tensou.ResumeLayout(false);
            this.pan_jidou_outou_tensou.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pan_onsei_file.ResumeLayout(false);
            this.pan_onsei_file.PerformLayout();
            this.pan_line_fax_tsuuchi.ResumeLayout(false);
            this.pan_line_fax_tsuuchi.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.pan_mainte.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
