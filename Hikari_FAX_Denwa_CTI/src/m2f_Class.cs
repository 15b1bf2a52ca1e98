/*
 * Holds twenty-two string values in one object so they can be passed around together. Each public
 * property reads and writes exactly one private backing field of the same name with a leading
 * underscore, with no validation, trimming or conversion.
 */
namespace Hikari_FAX_Denwa_CTI
{
    public class m2f_Class
    {
        /// <summary>
        /// No constructor or initializer sets these fields, so each one starts as null; any code
        /// reading a property that was never assigned gets null back, not an empty string.
        /// </summary>
        private string _rx_name;
        private string _rx_fax_number;
        private string _tx_name;
        private string _tx_fax_number;
        private string _tx_corp_name;
        private string _tx_addr;
        private string _tx_yakusyoku;
        private string _tx_busyo;
        private string _tx_corp_addr;
        private string _tx_home_tel;
        private string _tx_corp_tel;
        private string _tx_email;
        private string _cov_template;
        private string _cov_fname;
        private string _cov_memo;
        private string _cov_kenmei;
        private string _bunsyo_name;
        private string _bunsyo_fname;
        private string _jikan_shitei;
        private string _yuusendo;
        private string _m2f_bi;
        private string _uid;

        /// <summary>
        /// Null, empty and repeated values are stored exactly as given, and setting one property
        /// never changes another, so a caller that fills only some properties leaves all the rest
        /// null.
        /// </summary>
        public string rx_name { get => _rx_name; set => _rx_name = value; }
        public string rx_fax_number { get => _rx_fax_number; set => _rx_fax_number = value; }
        public string tx_name { get => _tx_name; set => _tx_name = value; }
        public string tx_fax_number { get => _tx_fax_number; set => _tx_fax_number = value; }
        public string tx_corp_name { get => _tx_corp_name; set => _tx_corp_name = value; }
        public string tx_addr { get => _tx_addr; set => _tx_addr = value; }
        public string tx_yakusyoku { get => _tx_yakusyoku; set => _tx_yakusyoku = value; }
        public string tx_busyo { get => _tx_busyo; set => _tx_busyo = value; }
        public string tx_corp_addr { get => _tx_corp_addr; set => _tx_corp_addr = value; }
        public string tx_home_tel { get => _tx_home_tel; set => _tx_home_tel = value; }
        public string tx_corp_tel { get => _tx_corp_tel; set => _tx_corp_tel = value; }
        public string tx_email { get => _tx_email; set => _tx_email = value; }
        public string cov_template { get => _cov_template; set => _cov_template = value; }
        public string cov_fname { get => _cov_fname; set => _cov_fname = value; }
        public string cov_memo { get => _cov_memo; set => _cov_memo = value; }
        public string cov_kenmei { get => _cov_kenmei; set => _cov_kenmei = value; }
        public string bunsyo_name { get => _bunsyo_name; set => _bunsyo_name = value; }
        public string bunsyo_fname { get => _bunsyo_fname; set => _bunsyo_fname = value; }
        public string jikan_shitei { get => _jikan_shitei; set => _jikan_shitei = value; }
        public string yuusendo { get => _yuusendo; set => _yuusendo = value; }
        public string m2f_bi { get => _m2f_bi; set => _m2f_bi = value; }
        public string uid { get => _uid; set => _uid = value; }
    }
}
