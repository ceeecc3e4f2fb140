/*
 * Holds one address-book entry (address, optional name, slot number) and formats it as the single
 * line that AddressManagerComponent stores in each slot.
 */
using System;

namespace ZaldeZa.Senior {
    public class AddressInfo {

        public int ListIndex { get; set; }

        public String Name { get; set; }

        public String Address { get; set; }

        public AddressInfo() {
        }

        public AddressInfo(string address) {
            this.Address = address;
        }

        public AddressInfo(string address, string name) {
            this.Address = address;
            this.Name = name;
        }

        public override string ToString() {
            if (Address != null) {
                if (Name != null) {
                    // The reader splits at the first space only, so spaces inside the name survive
                    // the round trip.
                    return Address + " " + Name;
                } else {
                    return Address;
                }
            } else {
                return string.Empty;
            }
        }
    }
}
