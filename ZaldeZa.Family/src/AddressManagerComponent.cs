/*
 * Keeps an address book in a UserConfig as numbered keys ADDRESS_BOOK_1 to ADDRESS_BOOK_N, each
 * holding "address name", with N stored under ADDRESS_BOOK_MAX_LENGTH. Reads rescan every slot up
 * to N and skip blank ones. Adds append a new slot and save. Deletes blank a slot but leave N
 * unchanged, so slot numbers of the other entries stay stable.
 */
using System;
using System.Collections.Generic;


using ZaldeZa.Core;

namespace ZaldeZa.Family {
    public class AddressManagerComponent {

        private List<AddressInfo> addressList;
        /// <summary>
        /// Cached slot count, refreshed from config by GetMaxLength at the start of each read and
        /// add.
        /// </summary>
        private int maxLength;
        private UserConfig userConfig;


        public AddressManagerComponent(UserConfig userConfig) {
            addressList = new List<AddressInfo>();
            this.userConfig = userConfig;
        }


        /// <summary>
        /// アドレスのリストを取得する
        /// 1件ずつ取得する。
        /// </summary>
        public List<AddressInfo> GetAddressList() {

            GetMaxLength();

            addressList = new List<AddressInfo>();
            // Slots are 1-based, and blanked slots stay in place, so ListIndex keeps each entry's
            // own slot number rather than its position in the returned list.
            for (int i = 1; i <= maxLength; i++) {
                AddressInfo item = new AddressInfo();

                string key = FamilyConsts.ADDRESS_BOOK_PREFIX + i;
                string value = userConfig.GetConfig(key);
                if (value != null && value != "") {
                    char[] separators = { ' ' };
                    string[] values = value.Split(separators, 2);
                    item.Address = values[0];
                    item.Name = values[1];
                    item.ListIndex = i;
                    addressList.Add(item);
                }

            } //for

            return addressList;
        }


        /// <summary>
        /// 保存されている最大件数を取得し、カウントアップした値を格納して保存する
        /// </summary>
        public void AddAddress(AddressInfo info) {

            GetMaxLength();
            // With a stored count of 3, the entry goes to ADDRESS_BOOK_4 and the count becomes 4;
            // slots blanked by DeleteAddress are never reused.
            int newMaxLength = this.maxLength + 1;

            // 新しい最大値を設定
            this.userConfig.SetConfig(FamilyConsts.ADDRESS_BOOK_MAX_LENGTH,
                newMaxLength.ToString());

            // 新しいアドレス情報を設定
            String key = FamilyConsts.ADDRESS_BOOK_PREFIX + newMaxLength;
            String value = info.Address + " " + info.Name;
            this.userConfig.SetConfig(key, value);

            this.userConfig.Save();
        }


        /// <summary>
        /// ユーザコンフィグからアドレスを削除する
        /// </summary>
        public void DeleteAddress(string key) {

            // Takes the full config key such as ADDRESS_BOOK_2; the empty value makes
            // GetAddressList skip the slot.
            userConfig.SetConfig(key, "");
            userConfig.Save();
        }

        /// <summary>
        /// 件数取得
        /// </summary>
        private void GetMaxLength() {
            string max = userConfig.GetConfig(FamilyConsts.ADDRESS_BOOK_MAX_LENGTH);
            if (max == null) {
                max = "0";
            }
            // A missing or non-numeric count is treated as 0, which yields an empty book.
            if (!int.TryParse(max, out this.maxLength)) {
                this.maxLength = 0;
            }
        }

    } //class AddressManager
}
