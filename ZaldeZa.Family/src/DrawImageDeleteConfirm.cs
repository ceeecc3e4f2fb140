/*
 * Board that confirms deleting a drawn image. The path to delete is read from the session, and the
 * outcome is written back to it: SESSION_IS_DRAW_DELETE is "true" or "false", and after a deletion
 * SESSION_IMAGE_PATH holds the image to show next.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using ZaldeZa.Core;

namespace ZaldeZa.Family {
    public partial class DrawImageDeleteConfirm : Board {

        private DrawImageManagerComponent drawImageManager;


        public DrawImageDeleteConfirm() {
            InitializeComponent();
            drawImageManager = new DrawImageManagerComponent();
        }

        /// <summary>
        /// Cancel closes without writing any session keys.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e) {
            Close();
        }

        private void ButtonDeleteOK_Click(object sender, EventArgs e) {

            string deletePath = Session.GetData(FamilyConsts.SESSION_DELETE_PATH);

            // Rescans first so the index lookup reflects the current image list; -1 means the path
            // is not listed.
            drawImageManager.ScanImageNameList();
            int index = drawImageManager.GetImageListIndex(deletePath);

            if (index == -1) {
                //削除対象の画像が一覧に無い場合
                Session.SetData(FamilyConsts.SESSION_IS_DRAW_DELETE, "false");
            } else {

                // Positions the manager on the found entry before the deletion and before the
                // GetPreImage and GetImagePath calls that follow.
                drawImageManager.ImageIndex = index;
                drawImageManager.DeleteImage(deletePath);

                if(Session == null){
                    Session = new BoardSession();
                }

                Bitmap preImage = drawImageManager.GetPreImage();

                // If there is no preceding image, an empty path is stored, so readers of
                // SESSION_IMAGE_PATH must handle "".
                String path = "";
                if (preImage != null) {

                    path = drawImageManager.GetImagePath();
                }

                Session.SetData(FamilyConsts.SESSION_IMAGE_PATH, path);
                Session.SetData(FamilyConsts.SESSION_IS_DRAW_DELETE, "true");
            }



            Close();
        }
    }

}
