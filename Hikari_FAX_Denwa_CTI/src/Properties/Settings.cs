/*
 * The constructor subscribes to SettingsSaving, and just before each save the handler reassigns
 * every loaded property value to itself.
 */
using System.ComponentModel;
using System.Configuration;

namespace Hikari_FAX_Denwa_CTI.Properties {
    
    
    // このクラスでは設定クラスでの特定のイベントを処理することができます:
    //  SettingsSaving イベントは、設定値が保存される前に発生します。
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, CancelEventArgs e) {
            // Mono では、既定値のまま変更していない設定が空の値で user.config に保存され、
            // 次の起動でその設定が空になる。保存の前に全ての値を設定し直して、既定値もそのまま保存させる。
            foreach (SettingsPropertyValue value in this.PropertyValues) {
                // The PropertyValue setter marks the value as dirty and no longer default, so the
                // save writes it out.
                value.PropertyValue = value.PropertyValue;
            }
        }
    }
}
