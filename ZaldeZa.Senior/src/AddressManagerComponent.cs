/*
 * Keeps an address book in UserConfig under the numbered keys ADDRESS_BOOK_1 to ADDRESS_BOOK_n,
 * with the highest slot used stored under ADDRESS_BOOK_MAX_LENGTH. Readers walk slots 1 to that
 * count and skip missing or blank ones, so a deletion leaves a gap and does not renumber. Entries
 * are written with AddressInfo.ToString and parsed back by GetAddressInfo, which tags each entry
 * with its slot as ListIndex so SetAddress and DeleteAddress reach the same key. Each write method
 * saves at once.
 */
using System;
using System.Collections.Generic;

using ZaldeZa.Core;

namespace ZaldeZa.Senior{
    public class AddressManagerComponent{
        private const string ADDRESS_BOOK_MAX_LENGTH = "ADDRESS_BOOK_MAX_LENGTH";
        private const string ADDRESS_BOOK_PREFIX = "ADDRESS_BOOK_";

        /// <summary>
        /// Reused across calls: GetAddressList clears and refills it, so a list returned earlier
        /// changes on the next call.
        /// </summary>
        private List<AddressInfo> addressList;
        private UserConfig userConfig;

        public AddressManagerComponent(UserConfig userConfig) {
            addressList = new List<AddressInfo>();
            this.userConfig = userConfig;
        }

        /**
         * アドレス情報リストを取得する
         */
        public List<AddressInfo> GetAddressList() {
            int maxLength = GetMaxLength();
            addressList.Clear();
            for (int i = 1; i <= maxLength; i++) {
                string value = userConfig.GetConfig(GetKeyString(i));
                AddressInfo info = GetAddressInfo(value);
                if (info != null) {
                    info.ListIndex = i;
                    addressList.Add(info);
                }
            }
            return addressList;
        }

        /**
         * アドレス情報を新規登録する
         */ 
        public void AddAddress(AddressInfo info) {
            int maxLength = GetMaxLength();
            // A new entry goes after the highest slot and never into a gap; e.g. with max 3 and
            // slot 2 deleted, it lands in slot 4 and max becomes 4.
            int nextIndex = maxLength + 1;
            userConfig.SetConfig(ADDRESS_BOOK_PREFIX + nextIndex.ToString(), info.ToString());
            userConfig.SetConfig(ADDRESS_BOOK_MAX_LENGTH, nextIndex.ToString());
            userConfig.Save();
        }

        /**
         * 登録済みのアドレス情報を更新する
         */ 
        public void SetAddress(AddressInfo info) {
            userConfig.SetConfig(ADDRESS_BOOK_PREFIX + info.ListIndex, info.ToString());
            userConfig.Save();
        }

        public bool ExistsAddress(string address) {

            int maxLength = GetMaxLength();
            for (int i = 1; i <= maxLength; i++) {
                string value = userConfig.GetConfig(GetKeyString(i));
                AddressInfo info = GetAddressInfo(value);
                if (info != null && info.Address == address) {
                    return true;
                }
            }
            return false;
        }

        /**
         * アドレス情報を削除する
         */ 
        public void DeleteAddress(AddressInfo info) {
            // Only the slot key is removed; the max count stays, so later slots keep their
            // indices.
            userConfig.RemoveConfig(GetKeyString(info.ListIndex));
            userConfig.Save();
        }

        /**
         * リストの最大長を取得する
         */
        private int GetMaxLength() {
            string value = userConfig.GetConfig(ADDRESS_BOOK_MAX_LENGTH, "0");
            int maxLength;
            // Missing, non-numeric or negative values all give 0, so the loops run no iterations.
            if (!int.TryParse(value, out maxLength)) {
                maxLength = 0;
            }
            if (maxLength < 0) {
                maxLength = 0;
            }
            return maxLength;
        }

        /**
         * キー文字列を取得する
         */
        private string GetKeyString(int index) {
            return ADDRESS_BOOK_PREFIX + index.ToString();
        }

        /**
         * アドレスの文字列からAddressInfoに変換する
         */
        private AddressInfo GetAddressInfo(string value) {
            AddressInfo info = null;
            if (value != null && value.Trim().Length > 0) {
                char[] value2 = { ' ' };
                // Splits at the first space only, e.g. "x y z" gives address "x" and name "y z".
                string[] buf = value.Split(value2, 2);
                if (buf.Length >= 2) {
                    info = new AddressInfo(buf[0].Trim(), buf[1].Trim());
                } else if (buf.Length == 1) {
                    info = new AddressInfo(buf[0].Trim());
                }
            }
            return info;
        }

    }
}
