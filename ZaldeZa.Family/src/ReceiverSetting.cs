/*
 * Board where the user chooses, from the address book, who receives training results and who
 * receives drawings. Each combo box lists a "送らない" (no send) item followed by every stored
 * address. The choice is saved as an address-book slot number, with 0 meaning no recipient. The
 * constructor loads the addresses before the controls exist. OnLoad fills both boxes and
 * preselects the saved choices. OK maps the selected item positions back to slot numbers and saves
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZaldeZa.Core;

namespace ZaldeZa.Family {
    public partial class ReceiverSetting : Board {

        /// <summary>
        /// 送信先コンボボックスの先頭項目（送信しない）
        /// </summary>
        private const string RECEIVER_SELECT_NO_SEND = "送らない";

        /// <summary>
        /// アドレス帳の表示名
        /// </summary>
        private const string RECEIVER_SELECT_ADDRESS_BOOK = "アドレス帳";

        /// <summary>
        /// Reads the address list once, in the constructor.
        /// </summary>
        private AddressManagerComponent addressManager;

        /// <summary>
        /// コンボボックスに表示するアドレス情報
        /// </summary>
        private List<AddressInfo> comboboxContents;

        /// <summary>
        /// コンボボックスの項目番号に対応するアドレス帳の番号
        /// </summary>
        private List<int> addressIndexList = new List<int>();


        public ReceiverSetting() {
            UserConfig userConfig = new UserConfig(FamilyConsts.APPS_IDENTIFIER);
            addressManager = new AddressManagerComponent(userConfig);
            // Loaded before InitializeComponent, so the list is ready before OnLoad fills the
            // combos.
            comboboxContents = addressManager.GetAddressList();
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e) {
            // Uses a fresh UserConfig, so it reads the currently saved recipient slots.
            UserConfig userConfig = new UserConfig(FamilyConsts.APPS_IDENTIFIER);
            int trainingIndex = GetReceiverIndex(userConfig, FamilyConsts.SEND_TRAINING_USER_INDEX);
            int drawIndex = GetReceiverIndex(userConfig, FamilyConsts.SEND_DRAW_USER_INDEX);

            InitializeReceiver(SelectTrainingReceiver, trainingIndex);
            InitializeReceiver(SelectDrawReceiver, drawIndex);

            base.OnLoad(e);
        }

        private void SelectReceiver_SelectedIndexChanged(object sender, EventArgs e) {
        }

        private void ButtonOK_Click(object sender, EventArgs e) {
            int trainingIndex = SelectTrainingReceiver.SelectedIndex;
            int drawIndex = SelectDrawReceiver.SelectedIndex;

            UserConfig userConfig = new UserConfig(FamilyConsts.APPS_IDENTIFIER);
            // SelectedIndex is an item position; addressIndexList translates it to the slot
            // number, e.g. position 2 becomes slot 3 when the list is [0, 1, 3].
            userConfig.SetConfig(FamilyConsts.SEND_TRAINING_USER_INDEX, addressIndexList[trainingIndex].ToString());
            userConfig.SetConfig(FamilyConsts.SEND_DRAW_USER_INDEX, addressIndexList[drawIndex].ToString());
            userConfig.Save();

            Close();
        }

        private void ButtonClose_Click(object sender, EventArgs e) {
            Close();
        }

        private void ButtonAddress_Click(object sender, EventArgs e) {
            BoardSession session = null;
            // Switches to the address book board without passing session data.
            ChangeBoard("addressBookSetting.board", session);
        }

        /// <summary>
        /// 送信先コンボボックスを初期化し、保存されている送信先を選択する
        /// </summary>
        private void InitializeReceiver(ComboBox combo, int index) {
            // The mapping is rebuilt for each combo; both are built from the same
            // comboboxContents, so after the second call it still matches both boxes. Position 0
            // always maps to slot 0, the no-send item.
            addressIndexList.Clear();
            addressIndexList.Add(0);

            if (combo == null) {
                return;
            }

            combo.Items.Clear();
            combo.Items.Add(RECEIVER_SELECT_NO_SEND);

            int itemIndex = 1;
            int selectedIndex = 0;
            foreach (AddressInfo info in comboboxContents) {
                combo.Items.Add(info.Name + " : " + info.Address);
                addressIndexList.Add(info.ListIndex);
                // With entries in slots 1 and 3 and a saved index of 3, item 2 is selected. A
                // saved 0, or a slot that no longer exists, matches nothing and leaves "送らない"
                // selected.
                if (info.ListIndex == index) {
                    selectedIndex = itemIndex;
                }
                itemIndex++;
            }

            combo.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// 設定ファイルから送信先のアドレス帳番号を取得する
        /// </summary>
        private int GetReceiverIndex(UserConfig userConfig, string configName) {
            string value = userConfig.GetConfig(configName);
            if (value != null) {
                int index = 0;
                // A missing or non-numeric setting falls back to 0, meaning no recipient.
                if (int.TryParse(value, out index)) {
                    return index;
                }
            }
            return 0;
        }
    }
}
