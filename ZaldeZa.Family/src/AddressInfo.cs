/*
 * Holds one address-book entry: the recipient's name and mail address, plus the 1-based config
 * slot number it was read from, with attributes for designer property grids.
 */
using System;
using System.ComponentModel;


namespace ZaldeZa.Family {
    public class AddressInfo {

        [DefaultValue(null)]
        [Category("Appearance")]
        [Description("リストの番号")]
        public int ListIndex { get; set; }

        [DefaultValue(null)]
        [Description("受信者の名前")]
        [Category("Appearance")]
        public String Name { get; set; }

        [DefaultValue(null)]
        [Category("Appearance")]
        [Description("受信者のメールアドレス")]
        public String Address { get; set; }

    }

}
