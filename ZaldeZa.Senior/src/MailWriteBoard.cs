/*
 * Runs a mail-composition board that offers three input surfaces over one shared text box,
 * MailKeyboardEdit: a handwriting canvas, a syllabary keyboard and a phone-style multi-tap
 * keyboard. Key presses build a pending string in candidateText. UpdateCandidateList turns that
 * string into conversion candidates from tsfReconv and shows them three at a time, and choosing
 * one, or pressing space, enter or punctuation, commits text through AppendKeyboardEditText.
 * Strokes on the canvas restart RecognizeTimer, and when it fires RecognizeWrite recognizes only
 * the regions marked dirty in changeStroke, reusing the results cached in resultLists for the
 * rest. The recipients and the draft text pass through the board session in both directions, to
 * and from the address-select board and the send dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using ZaldeZa.Core;

namespace ZaldeZa.Senior {
	public partial class MailWriteBoard : SeniorBaseBoard {
		/// <summary>
		/// Parallel lookup table for the dakuten key: the character at index n of the FROM string
		/// is replaced by the character at index n of the TO string, so "か" at index 0 becomes "が".
		/// </summary>
		const string CONVERT_FROM_DAKUTEN_MARK = "かきくけこさしすせそたちつてとはひふへほぱぴぷぺぽカキクケコサシスセソタチツテトハヒフヘホパピプペポウ";
		const string CONVERT_TO_DAKUTEN_MARK = "がぎぐげござじずぜぞだぢづでどばびぶべぼばびぶべぼガギグゲゴザジズゼゾダヂヅデドバビブベボバビブベボヴ";
		/// <summary>
		/// Handakuten table, used index for index like the dakuten pair; "は" at index 0 becomes
		/// "ぱ".
		/// </summary>
		const string CONVERT_FROM_HANDAKUTEN_MARK = "はひふへほばびぶべぼハヒフヘホバビブベボ";
		const string CONVERT_TO_HANDAKUTEN_MARK = "ぱぴぷぺぽぱぴぷぺぽパピプペポパピプペポ";
		/// <summary>
		/// Multi-tap toggle table. IndexOf returns the first match, so the order of entries decides
		/// which result wins; つ maps to っ, っ to づ, and づ back to つ, so repeated presses cycle
		/// through the three.
		/// </summary>
		const string CONVERT_FROM_MOBILE_MARK = "あいうえおつやゆよぁぃぅぇぉっゃゅょかきくけこさしすせそたちつてとはひふへほがぎぐげござじずぜぞだぢづでどばびぶべぼぱぴぷぺぽアイウエオツヤユヨァィゥェォッャュョカキクケコサシスセソタチツテトハヒフヘホヴガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyzＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ";
		const string CONVERT_TO_MOBILE_MARK = "ぁぃぅぇぉっゃゅょあいうえおづやゆよがぎぐげござじずぜぞだぢづでどばびぶべぼかきくけこさしすせそたちつてとぱぴぷぺぽはひふへほァィゥェォッャュョアイヴエオヅヤユヨガギグゲゴザジズゼゾダヂヅデドバビブベボウカキクケコサシスセソタチツテトパピプペポハヒフヘホabcdefghijklmnopqrstuvwxyzＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚABCDEFGHIJKLMNOPQRSTUVWXYZ";
		/// <summary>
		/// Syllabary-keyboard toggle table, mapping small and large kana and letter case both ways;
		/// for example "あ" becomes "ぁ", which maps back to "あ", and "A" becomes "a".
		/// </summary>
		const string CONVERT_FROM_KEYBOARD_CAPS = "あいうえおつやゆよぁぃぅぇぉっゃゅょアイウエオツヤユヨABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyzＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚ";
		const string CONVERT_TO_KEYBOARD_CAPS = "ぁぃぅぇぉっゃゅょあいうえおつやゆよァィゥェォッャュョabcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ";

		/// <summary>
		/// Page size of the candidate list, and also the number of top results combined per region
		/// in RecognizeWrite.
		/// </summary>
		const int CANDIDATE_LIST_COUNT = 3;
		/// <summary>
		/// Number of handwriting regions the canvas is split into; it sizes resultLists and
		/// changeStroke.
		/// </summary>
		const int RECOGNIZE_WORD_COUNT = 3;

		/// <summary>
		/// Raster-operation code passed to BitBlt as dwRop in CaptureControl.
		/// </summary>
		const int SRCCOPY = 0x00CC0020;

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight,
			IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

		/// <summary>
		/// Handwriting recognizer shared by RecognizeWrite and WriteSubmitButton_Click.
		/// </summary>
		private InkRecognizeComponent recognizer;
		/// <summary>
		/// Pending, uncommitted text typed on either keyboard; it is sent to tsfReconv and cleared
		/// on every commit.
		/// </summary>
		private string candidateText;
		/// <summary>
		/// Full candidate list for candidateText, of which CandidateList shows one page starting at
		/// candidateIndex.
		/// </summary>
		private List<string> candidateList;
		private int candidateIndex = -1;
		/// <summary>
		/// Last character entered by a multi-tap key. While it is non-empty, another press of a key
		/// whose value contains it replaces the last pending character instead of appending one.
		/// </summary>
		private string preCandidateText;
		private TsfReconvComponent tsfReconv;

		/// <summary>
		/// Cached recognition results per region; entries stay null until a region is first
		/// recognized or reset.
		/// </summary>
		private List<string>[] resultLists;
		/// <summary>
		/// Dirty flag per region, set by MailWriteCanvas_InkStroke and cleared once RecognizeWrite
		/// re-recognizes that region.
		/// </summary>
		private bool[] changeStroke;
		private List<AddressInfo> sendToList;
		/// <summary>
		/// Decides which keyboard panel ChangeKeyboardButton_Click reveals.
		/// </summary>
		private KeyboardMode keyboardMode;

		private enum KeyboardMode {
			Syllabary = 1,
			Mobile
		}

		public MailWriteBoard() {
			InitializeComponent();

			// Reparents the hint label onto the canvas and centres it there; with the designer
			// sizes, x = 488/2 − 406/2 = 41 and y = 162/2 − 31/2 = 66.
			WriteTipLabel.Parent = this.MailWriteCanvas;
			WriteTipLabel.Location = new Point(
				this.MailWriteCanvas.Width / 2 - WriteTipLabel.Width / 2,
				this.MailWriteCanvas.Height / 2 - WriteTipLabel.Height / 2);
			WriteTipLabel.Visible = true;

			recognizer = new InkRecognizeComponent();
			candidateText = String.Empty;
			candidateList = new List<string>();
			preCandidateText = String.Empty;
			tsfReconv = new TsfReconvComponent();

			resultLists = new List<string>[RECOGNIZE_WORD_COUNT];
			changeStroke = new bool[RECOGNIZE_WORD_COUNT];

			sendToList = new List<AddressInfo>();

			// tsfReconv is released in the Disposed handler instead of in Dispose(bool).
			this.Disposed += new EventHandler(MailWriteBoard_Disposed);

			ArrowImage.Visible = false;
		}

		protected override void OnLoad(EventArgs e) {
			// Registered before base.OnLoad runs. The Checked assignments below can raise the
			// CheckedChanged handlers, which load List<ButtonInfo> resources by tag.
			base.SupportResourceList.Add(new ButtonGroupConfigLoader());
			base.OnLoad(e);
			// Requires a non-empty "SendMailTo" list in the session: the foreach needs a list, and
			// SelectedIndex = 0 needs at least one item.
			sendToList = Session.GetDataObject("SendMailTo") as List<AddressInfo>;
			foreach (AddressInfo x in sendToList) {
				this.MailAddress.Items.Add(x.Name + "<" + x.Address + ">");
			}
			this.MailAddress.SelectedIndex = 0;
			this.MailKeyboardEdit.Text = Session.GetData("SendMailText");
			// Restores the caret position that AddressSetButton_Click saved. It is applied only
			// when the stored value parses as an integer.
			String DataCursorPoint = Session.GetData("SendMailTextCursorPoint");
			int val;
			if (Int32.TryParse(DataCursorPoint, out val)) {
				MailKeyboardEdit.SelectionStart = val;
			}
			this.KeyboardPanel.Visible = false;
			this.PenButton.Checked = true;
			this.HiraganaTypeButton.Checked = true;
			this.KeyboardTypeSelectButton1.Checked = true;
			this.MobileTypeHiraganaButton.Checked = true;
			this.keyboardMode = KeyboardMode.Syllabary;
			this.candidateText = String.Empty;
			DrawSeparateLine();
			this.MailKeyboardEdit.Focus();
		}

		private void MailWriteBoard_Disposed(object sender, EventArgs e) {
			tsfReconv.Dispose();
		}

		private void MailWriteCanvas_MouseDown(object sender, MouseEventArgs e) {
			WriteTipLabel.Visible = false;
		}

		private void WriteTipLabel_MouseDown(object sender, MouseEventArgs e) {
			WriteTipLabel.Visible = false;
		}

		/// <summary>
		/// Recognizes the canvas line by line and inserts the top result of each line followed by a
		/// newline. Lines after the last recognized one are dropped, so results [x, none, y, none]
		/// insert "x\n", "\n" and "y\n".
		/// </summary>
		private void WriteSubmitButton_Click(object sender, EventArgs e) {
			this.Cursor = Cursors.WaitCursor;

			List<string> s = new List<string>();

			List<InkStrokesInfo> lines = MailWriteCanvas.GetLineStrokes(50);
			int cnt = -1;
			int lastResult = -1;
			foreach (InkStrokesInfo line in lines) {
				cnt++;
				List<string> list2 = recognizer.RecognizeWord(line);
				if (list2.Count > 0) {
					s.Add(list2[0] + "\n");
					lastResult = cnt;
				} else {
					s.Add("\n");
				}
			}
			if (lastResult >= 0) {
				for (int i = 0; i <= lastResult; i++) {
					MailKeyboardEdit.SelectedText = s[i];
				}
			}
			MailWriteCanvas.Reset();
			this.Cursor = Cursors.Default;
		}

		private void ChangeKeyboardButton_Click(object sender, EventArgs e) {
			this.WritePanel.Visible = false;
			if (this.keyboardMode == KeyboardMode.Syllabary) {
				if (this.MobilePanel.Visible)
					this.MobilePanel.Visible = false;
				if (!this.KeyboardPanel.Visible)
					this.KeyboardPanel.Visible = true;
			} else if(this.keyboardMode == KeyboardMode.Mobile) {
				if (this.KeyboardPanel.Visible)
					this.KeyboardPanel.Visible = false;
				if (!this.MobilePanel.Visible)
					this.MobilePanel.Visible = true;
			}
			// Moves the candidate panel into the text box and pins it to the bottom edge: y = 488
			// − 149 = 339 with the designer sizes.
			CandidatePanel.Parent = MailKeyboardEdit;
			CandidatePanel.Location = new Point(0, MailKeyboardEdit.Height - CandidatePanel.Height);
			this.MailKeyboardEdit.Focus();
		}

		private void PenButton_Click(object sender, EventArgs e) {
			MailWriteCanvas.PenMode = InkCanvasControl.PenModeType.Ink;
			this.MailKeyboardEdit.Focus();
		}

		private void EraserButton_Click(object sender, EventArgs e) {
			MailWriteCanvas.PenMode = InkCanvasControl.PenModeType.ImageDrawEllipse;
			this.MailKeyboardEdit.Focus();

		}

		/// <summary>
		/// Debounces recognition: each stroke stops and restarts the 300 ms timer, so
		/// RecognizeWrite runs only after writing pauses.
		/// </summary>
		private void MailWriteCanvas_InkStroke(object sender, InkStrokeEventArg e) {
			RecognizeTimer.Stop();
			RecognizeTimer.Enabled = false;

			if (MailWriteCanvas.GridStyle == InkCanvasControl.GridDrawStyle.Grid) {
				for (int i = 0; i < RECOGNIZE_WORD_COUNT; i++) {
					// With the designer GridSize of 162, each region is 324 pixels wide, so region
					// 1 starts at x = 324.
					int left = i * GetRecognizeWidth();
					Rectangle rect = new Rectangle(left, 0, GetRecognizeWidth(), MailWriteCanvas.Height);
					InkStrokesInfo strokes = MailWriteCanvas.GetStrokes(rect, 80);
					// Once a region is dirty it stays dirty until RecognizeWrite clears it.
					// Otherwise it becomes dirty if its strokes include the new one or, in a
					// non-ink pen mode, if Contents reports the stroke inside it.
					if (!changeStroke[i]) {
						if (strokes.Contains(e.Stroke))
							changeStroke[i] = true;
						if (MailWriteCanvas.PenMode != InkCanvasControl.PenModeType.Ink) {
							if (MailWriteCanvas.Contents(rect, e.Stroke)) {
								changeStroke[i] = true;
							}
						}
					}
				}
			} else {
				// Without the grid style the whole canvas counts as one region, tracked by flag 0.
				changeStroke[0] = true;
			}
			RecognizeTimer.Enabled = true;
			RecognizeTimer.Start();
		}

		private void WriteCandidateList_Click(object sender, EventArgs e) {
			int index = WriteCandidateList.SelectedIndex;
			if (index >= 0) {
				this.AppendKeyboardEditText(WriteCandidateList.Items[index].ToString());
				// The chosen text is already committed, so the caches, the canvas and the list are
				// cleared for the next word.
				ResetRecognizeCache();
			}
			this.MailKeyboardEdit.Focus();

		}

		/// <summary>
		/// Handles syllabary keys. Space and newline commit the pending text before the separator,
		/// the mark keys rewrite only the last pending character, and any other value is appended
		/// and looked up again.
		/// </summary>
		private void KeyboardButton_ButtonClick(object sender, ButtonClickEventArgs e) {
			if (e.Value == " ") {
				this.AppendKeyboardEditText(this.candidateText);
				this.AppendKeyboardEditText(" ");
				this.ClearCandidateList();
			} else if (e.Value == "\n") {
				this.AppendKeyboardEditText(this.candidateText);
				// Enter goes out as a SendKeys keystroke rather than a literal "\n", unlike the
				// multi-tap keyboard.
				this.AppendKeyboardEditText("{ENTER}",false);
				this.ClearCandidateList();
			} else if (e.Value == "゛") {
				// With nothing pending the mark keys return early and skip the focus call at the
				// end.
				if (this.candidateText.Length <= 0)
					return;
				String headStr = "";
				if (this.candidateText.Length > 1) {
					headStr = this.candidateText.Substring(0, this.candidateText.Length - 1);
				}
				String checkStr = this.candidateText.Substring(this.candidateText.Length - 1);
				// A character missing from the table leaves candidateText and the list unchanged;
				// "はか" becomes "はが".
				int pos = CONVERT_FROM_DAKUTEN_MARK.IndexOf(checkStr);
				if (pos >= 0) {
					String convertStr = CONVERT_TO_DAKUTEN_MARK.Substring(pos,1);
					this.candidateText = headStr + convertStr;
					this.UpdateCandidateList(this.candidateText);
				}

			} else if (e.Value == "゜") {
				if (this.candidateText.Length <= 0)
					return;
				String headStr = "";
				if (this.candidateText.Length > 1) {
					headStr = this.candidateText.Substring(0, this.candidateText.Length - 1);
				}
				String checkStr = this.candidateText.Substring(this.candidateText.Length - 1);
				int pos = CONVERT_FROM_HANDAKUTEN_MARK.IndexOf(checkStr);
				if (pos >= 0) {
					String convertStr = CONVERT_TO_HANDAKUTEN_MARK.Substring(pos, 1);
					this.candidateText = headStr + convertStr;
					this.UpdateCandidateList(this.candidateText);
				}
			} else if (e.Value == "{CAPS}") {
				if (this.candidateText.Length <= 0) {
					this.MailKeyboardEdit.Focus();
					return;
				}
				String headStr = "";
				if (this.candidateText.Length > 1) {
					headStr = this.candidateText.Substring(0, this.candidateText.Length - 1);
				}
				String checkStr = this.candidateText.Substring(this.candidateText.Length - 1);
				int pos = CONVERT_FROM_KEYBOARD_CAPS.IndexOf(checkStr);
				if (pos >= 0) {
					String convertStr = CONVERT_TO_KEYBOARD_CAPS.Substring(pos, 1);
					this.candidateText = headStr + convertStr;
					this.UpdateCandidateList(this.candidateText);
				}
			} else {
				// For example, pending "か" followed by "な" becomes "かな", and candidates are
				// fetched again.
				this.candidateText += e.Value;
				this.UpdateCandidateList(this.candidateText);
			}
			this.MailKeyboardEdit.Focus();
		}

		/// <summary>
		/// Shared by both keyboard panels' write buttons to return to the handwriting panel.
		/// </summary>
		private void ChangeWriteButton_Click(object sender, EventArgs e) {
			this.KeyboardPanel.Visible = false;
			this.MobilePanel.Visible = false;
			this.WritePanel.Visible = true;
			this.MailKeyboardEdit.Focus();
		}

		/// <summary>
		/// Switches to the multi-tap panel and records the mode, so the keyboard button on the
		/// writing panel reopens this panel later.
		/// </summary>
		private void MobileTypeSelectButton_Click(object sender, EventArgs e) {
			this.KeyboardPanel.Visible = false;
			this.KeyboardTypeSelectButton2.Checked = false;
			this.MobileTypeSelectButton2.Checked = true;
			this.MobilePanel.Visible = true;
			this.WritePanel.Visible = false;
			this.keyboardMode = KeyboardMode.Mobile;
			this.MailKeyboardEdit.Focus();
		}

		/// <summary>
		/// Loads the multi-tap key layout named by the checked button's Tag. An unchecked event
		/// only refocuses the text box.
		/// </summary>
		private void MobileTypeButton_CheckedChanged(object sender, EventArgs e) {
			ToggleImageControl ctrl = sender as ToggleImageControl;
			if (ctrl == null)
				return;

			if (ctrl.Checked) {
				String tagStr = ctrl.Tag.ToString();
				this.MobileKeyboardButton.ButtonList = LoadResource(typeof(List<ButtonInfo>), tagStr) as List<ButtonInfo>;
				this.MobileKeyboardButton.Refresh();
			}
			this.MailKeyboardEdit.Focus();
		}

		private void LowerButton_Click(object sender, EventArgs e) {
			KeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("{CAPS}"));
		}

		private void HandakutenButton_Click(object sender, EventArgs e) {
			KeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("゜"));
		}

		private void SpaceButton_Click(object sender, EventArgs e) {
			KeyboardButton_ButtonClick(sender, new ButtonClickEventArgs(" "));
		}

		private void EnterButton_Click(object sender, EventArgs e) {
			KeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("\n"));
		}

		/// <summary>
		/// While candidates are showing, trims one pending character and clears preCandidateText so
		/// the next multi-tap press appends. Otherwise it closes any candidates and sends a real
		/// backspace to the text box.
		/// </summary>
		private void BackSpaceButton_Click(object sender, EventArgs e) {
			if (this.CandidateList.Items.Count > 0 && this.candidateText.Length > 0) {
				this.candidateText = this.candidateText.Substring(0, this.candidateText.Length - 1);
				preCandidateText = "";
				// Trimming the last character, as in "a" → "", ends in ClearCandidateList through
				// the empty-text path of UpdateCandidateList.
				this.UpdateCandidateList(this.candidateText);
			} else {
				if (this.CandidateList.Items.Count > 0)
					this.ClearCandidateList();
				this.AppendKeyboardEditText("{BACKSPACE}",false);
			}
			this.MailKeyboardEdit.Focus();
		}

		/// <summary>
		/// Commits the pending text with the punctuation mark appended in a single insertion.
		/// </summary>
		private void TotenButton_Click(object sender, EventArgs e) {
			this.AppendKeyboardEditText(this.candidateText + "、");
			this.ClearCandidateList();
			this.MailKeyboardEdit.Focus();
		}

		private void KutenButton_Click(object sender, EventArgs e) {
			this.AppendKeyboardEditText(this.candidateText + "。");
			this.ClearCandidateList();
			this.MailKeyboardEdit.Focus();
		}

		private void CommaButton_Click(object sender, EventArgs e) {
			this.AppendKeyboardEditText(this.candidateText + ",");
			this.ClearCandidateList();
			this.MailKeyboardEdit.Focus();
		}

		private void PeriodButton_Click(object sender, EventArgs e) {
			this.AppendKeyboardEditText(this.candidateText + ".");
			this.ClearCandidateList();
			this.MailKeyboardEdit.Focus();
		}

		/// <summary>
		/// Loads the syllabary layout named by the Tag. The alphabet layout swaps the Japanese
		/// punctuation buttons for comma and period; any other layout restores them.
		/// </summary>
		private void KeyboardTypeButton_CheckedChanged(object sender, EventArgs e) {
			ToggleImageControl ctrl = sender as ToggleImageControl;
			if (ctrl == null)
				return;

			if (ctrl.Checked) {
				String tagStr = ctrl.Tag.ToString();
				this.KeyboradButton.ButtonList = LoadResource(typeof(List<ButtonInfo>), tagStr) as List<ButtonInfo>;
				this.KeyboradButton.Refresh();
				if (ctrl.Name == "AlphabetTypeButton") {
					this.SetVisible(this.TotenButton, false);
					this.SetVisible(this.KutenButton,false);
					this.SetVisible(this.CommaButton, true);
					this.SetVisible(this.PeriodButton, true);
				} else {
					this.SetVisible(this.CommaButton, false);
					this.SetVisible(this.PeriodButton, false);
					this.SetVisible(this.TotenButton, true);
					this.SetVisible(this.KutenButton, true);
				}
			}
			this.MailKeyboardEdit.Focus();
		}

		/// <summary>
		/// Handles multi-tap input and the arrow, space and enter wrappers that the writing and
		/// syllabary panels also use.
		/// </summary>
		private void MobileKeyboardButton_ButtonClick(object sender, ButtonClickEventArgs e) {
			if (e.Value == "{BACKSPACE}") {
				BackSpaceButton_Click(sender, EventArgs.Empty);
			} else if (e.Value == "{CAPS}") {
				if (this.candidateText.Length <= 0)
					return;
				String headStr = "";
				if (this.candidateText.Length > 1) {
					headStr = this.candidateText.Substring(0, this.candidateText.Length - 1);
				}
				String checkStr = this.candidateText.Substring(this.candidateText.Length - 1);
				// Uses the multi-tap table, so repeated presses cycle つ → っ → づ → つ.
				int pos = CONVERT_FROM_MOBILE_MARK.IndexOf(checkStr);
				if (pos >= 0) {
					String convertStr = CONVERT_TO_MOBILE_MARK.Substring(pos, 1);
					this.candidateText = headStr + convertStr;
					this.UpdateCandidateList(this.candidateText);
				}

			} else if (e.Value == " ") {
				this.AppendKeyboardEditText(this.candidateText);
				this.AppendKeyboardEditText(" ");
				this.ClearCandidateList();
			} else if (e.Value == "\n") {
				this.AppendKeyboardEditText(this.candidateText);
				this.AppendKeyboardEditText("\n");
				this.ClearCandidateList();
			} else if (e.Value == "{UP}" || e.Value == "{DOWN}" || e.Value == "{LEFT}") {
				this.AppendKeyboardEditText(e.Value,false);
			} else if (e.Value == "{RIGHT}") {
				// The first right-arrow after a tap only ends the tap cycle, so the same key next
				// appends a new character instead of cycling; a second right-arrow moves the
				// caret.
				if (preCandidateText != String.Empty) {
					this.preCandidateText = String.Empty;
				} else {
					this.AppendKeyboardEditText(e.Value,false);
				}
			} else if (this.preCandidateText != "" && e.Value.Contains(this.preCandidateText) && e.Value.Length > 1) {
				String headStr = "";
				// A single pending character leaves headStr empty, so that character is replaced
				// entirely.
				if (this.candidateText.Length > 1) {
					headStr = this.candidateText.Substring(0, this.candidateText.Length - 1);
				}
				int pos = e.Value.IndexOf(this.preCandidateText);
				String strConvert = "";
				if (pos < e.Value.Length - 1) {
					strConvert = e.Value.Substring(pos + 1, 1);
				} else {
					strConvert = e.Value.Substring(0, 1);
				}
				this.candidateText = headStr + strConvert;
				this.preCandidateText = strConvert;
				this.UpdateCandidateList(this.candidateText);
			} else {
				// A new key press appends the first character of its value and starts a new cycle
				// from it.
				String strConvert = e.Value.Substring(0, 1);
				this.candidateText += strConvert;
				this.UpdateCandidateList(this.candidateText);
				this.preCandidateText = strConvert;
			}
			this.MailKeyboardEdit.Focus();
		}

		private void MobileLeftButton_Click(object sender, EventArgs e) {
			this.MobileKeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("{LEFT}"));
		}

		private void MobileUpButton_Click(object sender, EventArgs e) {
			this.MobileKeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("{UP}"));
		}

		private void MobileDownButton_Click(object sender, EventArgs e) {
			this.MobileKeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("{DOWN}"));
		}

		private void MobileRightButton_Click(object sender, EventArgs e) {
			this.MobileKeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("{RIGHT}"));
		}

		private void MobileSpaceButton_Click(object sender, EventArgs e) {
			this.MobileKeyboardButton_ButtonClick(sender, new ButtonClickEventArgs(" "));
		}

		private void MobileEnterButton_Click(object sender, EventArgs e) {
			this.MobileKeyboardButton_ButtonClick(sender, new ButtonClickEventArgs("\n"));
		}

		private void KeyboardTypeSelectButton_Click(object sender, EventArgs e) {
			this.KeyboardTypeSelectButton1.Checked = true;
			this.MobileTypeSelectButton1.Checked = false;
			this.WritePanel.Visible = false;
			this.MobilePanel.Visible = false;
			this.KeyboardPanel.Visible = true;
			this.keyboardMode = KeyboardMode.Syllabary;
			this.MailKeyboardEdit.Focus();
		}

		/// <summary>
		/// Pages forward through the candidates and wraps; with 5 candidates, index 0 goes to 3,
		/// which shows items 3 and 4, and the next press gives 6 ≥ 5, which resets to 0.
		/// </summary>
		private void NextCandidateButton_Click(object sender, EventArgs e) {
			candidateIndex += CANDIDATE_LIST_COUNT;
			if (candidateIndex >= candidateList.Count) {
				candidateIndex = 0;
			}
			// Passing null keeps the current candidate list and redraws only the page.
			this.UpdateCandidateList(null);
			this.MailKeyboardEdit.Focus();
		}

		private void CandidateList_Click(object sender, EventArgs e) {
			if (CandidateList.SelectedIndex >= 0) {
				// The text is read before ClearCandidateList empties the Items collection.
				String text = CandidateList.Items[CandidateList.SelectedIndex].ToString();
				this.ClearCandidateList();
				this.AppendKeyboardEditText(text);
			}
			this.MailKeyboardEdit.Focus();
		}

		private void BackButton_Click(object sender, EventArgs e) {

			DialogResult res = MessageBox.Show(this,"メールの内容を破棄しメニューへ戻りますか？",this.ApplicationName,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if (res==DialogResult.Yes) {
				this.ChangeBoard("menu.board"); 
			} else {
				this.MailKeyboardEdit.Focus();
			}
		}

		private void SendMailButton_Click(object sender, EventArgs e) {
			BoardSession session = new BoardSession();
			// Marker that lets OnDialogBoardClosing recognize the send dialog when it closes.
			session.SetData("SendMailDialog", "1");
			session.SetDataObject("SendMailTo", sendToList);
			session.SetData("SendMailText", this.GetMailText());
			this.OpenDialogBoard("mailSend.board", session);
		}

		public override void OnDialogBoardClosing(System.Windows.Forms.DialogResult result, BoardSession session) {
			if (session != null && session.GetData("SendMailDialog") != null) {
				// メール送信ダイアログが終了した場合
				if (result == System.Windows.Forms.DialogResult.OK) {
					this.ChangeBoard("menu.board");
				}
			}
			base.OnDialogBoardClosing(result, session);
		}

		/// <summary>
		/// Stops the timer so that each pause triggers one recognition, then refills the writing
		/// candidate list.
		/// </summary>
		private void RecognizeTimer_Tick(object sender, EventArgs e) {
			RecognizeTimer.Stop();
			RecognizeTimer.Enabled = false;
			WriteCandidateList.Items.Clear();
			List<string> list;
			// Holds the canvas stroke collection's SyncRoot for the whole recognition pass.
			lock (MailWriteCanvas.GetStrokes().SyncRoot) {
				list = RecognizeWrite();
			}
			foreach (string s in list) {
				WriteCandidateList.Items.Add(s);
			}
		}

		private void MailAddress_SelectedIndexChanged(object sender, EventArgs e) {
			// Holds the selection on the first entry.
			this.MailAddress.SelectedIndex = 0;
		}

		private void AddressSetButton_Click(object sender, EventArgs e) {
			// Stores the recipients, the text and the caret position in a fresh session, which
			// OnLoad reads back when this board is opened again.
			Session = new BoardSession();
			Session.SetDataObject("SendMailTo", sendToList);
			Session.SetData("SendMailText", this.MailKeyboardEdit.Text);
			Session.SetData("SendMailTextCursorPoint", this.MailKeyboardEdit.SelectionStart.ToString());
			base.ChangeBoard("addressSelect.board", Session);
		}

		private void WriteKeyboardButton_Click(object sender, EventArgs e) {
			ImageButtonControl ctrl = sender as ImageButtonControl;
			if (ctrl == null)
				return;

			// Buttons without a string Tag insert nothing.
			String txt = ctrl.Tag as String;
			if (txt == null)
				return;

			AppendKeyboardEditText(txt);
			
			if (!MailKeyboardEdit.Focused) {
				MailKeyboardEdit.Focus();
			}
		}

		private void AppendKeyboardEditText(String text) {
			this.AppendKeyboardEditText(text, true);
		}

		/// <summary>
		/// When escape is true the text replaces the current selection literally. When it is false
		/// the text goes out through SendKeys, which reads codes such as {ENTER} and needs the box
		/// focused first, so pending messages are pumped if Focus did not take effect at once.
		/// </summary>
		private void AppendKeyboardEditText(String text,bool escape) {
			if (escape) {
				this.MailKeyboardEdit.SelectedText = text;
			} else {
				MailKeyboardEdit.Focus();
				if (!MailKeyboardEdit.Focused) {
					Application.DoEvents();
				}
				SendKeys.SendWait(text);
			}
		}

		/// <summary>
		/// Ends a composition: pending text, paging list, visible items, panel and arrow are all
		/// reset together.
		/// </summary>
		private void ClearCandidateList() {
			this.candidateText = "";
			// 確定したので、携帯キーの次の押下は初めの字から
			this.preCandidateText = String.Empty;
			this.candidateList.Clear();
			this.CandidateList.Items.Clear();
			this.CandidatePanel.Visible = false;
			this.ArrowImage.Visible = false;
		}

		private void ResetRecognizeCache() {
			for (int i = 0; i < RECOGNIZE_WORD_COUNT; i++) {
				resultLists[i] = new List<string>();
				changeStroke[i] = false;
			}
			MailWriteCanvas.Reset();
			WriteCandidateList.Items.Clear();
		}

		/// <summary>
		/// A non-null text reloads candidates from tsfReconv and restarts at page 0; null only
		/// redraws the current page. The panel and arrow are shown only when at least one candidate
		/// exists.
		/// </summary>
		private void UpdateCandidateList(String text) {
			if (text != null) {
				this.candidateList.Clear();
				this.candidateIndex = 0;
				List<String> candList = tsfReconv.GetCandidateList(text);
				foreach (String cand in candList) {
					this.candidateList.Add(cand);
				}
			}
			if (text != null && text.Length == 0) {
				this.ClearCandidateList();
			}
			if (!this.CandidatePanel.Visible) {
				this.CandidatePanel.Visible = true;
				this.CandidatePanel.BringToFront();
				this.SetArrowImageBackground();
				this.ArrowImage.Visible = true;
			}
			// The next-page button appears once there are at least 3 candidates.
			if (this.candidateList.Count >= CANDIDATE_LIST_COUNT) {
				this.NextCandidateButton.Visible = true;
			} else {
				this.NextCandidateButton.Visible = false;
			}

			CandidateList.Items.Clear();
			if (this.candidateList.Count > 0) {
				// Page end clamp: with candidateIndex 3 and 5 candidates, endCnt = 5 is clamped to
				// 4, so items 3 and 4 are shown.
				int endCnt = candidateIndex + (CANDIDATE_LIST_COUNT - 1);
				if (endCnt >= candidateList.Count) {
					endCnt = candidateList.Count - 1;
				}
				for (int i = candidateIndex; i <= endCnt; i++) {
					CandidateList.Items.Add(this.candidateList[i]);
				}
				CandidateList.SelectedIndex = 0;
			} else {
				this.CandidatePanel.Visible = false;
				this.ArrowImage.Visible = false;
			}
		}

		private void SetVisible(Control control, bool visible) {
			if (control.Visible != visible) {
				control.Visible = visible;
			}
		}

		/// <summary>
		/// Returns the combined candidate strings for the handwriting list. Only dirty regions are
		/// recognized again; all others reuse resultLists.
		/// </summary>
		private List<string> RecognizeWrite() {
			List<string> ret = new List<string>();

			if (MailWriteCanvas.GridStyle == InkCanvasControl.GridDrawStyle.Grid) {
				int lastNum = -1;
				for (int i = 0; i < resultLists.Length; i++) {
					if (changeStroke[i]) {
						int left = i * GetRecognizeWidth();
						Rectangle rect = new Rectangle(left, 0, GetRecognizeWidth(), MailWriteCanvas.Height);
						InkStrokesInfo strokes = MailWriteCanvas.GetStrokes(rect, 80);
						if (strokes.StrokesCount > 0) {
							resultLists[i] = recognizer.RecognizeWord(strokes);
						} else {
							resultLists[i] = new List<string>();
						}
						changeStroke[i] = false;
					}
					List<string> list = resultLists[i];
					if (list != null && list.Count > 0) {
						lastNum = i;
					}
				}
				StringBuilder sb = new StringBuilder();
				List<string> preList = null;
				List<string> nextList = null;
				// Regions without results are skipped. At the end nextList holds the last
				// non-empty region, preList the one before it, and sb the top results of all
				// earlier ones.
				for (int i = 0; i <= lastNum; i++) {
					List<string> currList = resultLists[i];
					if (currList != null && currList.Count > 0) {
						if (preList != null) {
							sb.Append(preList[0]);
						}
						preList = nextList;
						nextList = resultLists[i];
					}
				}
				// Example: non-empty regions r0, r1 and r2 give r0[0] + r1[a] + r2[b] for a, b <
				// 3, at most 9 strings. A single non-empty region gives sb + each of its results.
				if (preList != null) {
					for (int a = 0; a < CANDIDATE_LIST_COUNT; a++) {
						if (a < preList.Count) {
							String s1 = sb.ToString() + preList[a];
							for (int b = 0; b < CANDIDATE_LIST_COUNT; b++) {
								if (b < nextList.Count) {
									ret.Add(s1 + nextList[b]);
								}
							}
						}
					}
				} else if (nextList != null) {
					foreach (string s2 in nextList) {
						ret.Add(sb.ToString() + s2);
					}
				}
			} else {
				// Without the grid style the whole canvas is recognized, and only when flag 0 is
				// set.
				if (changeStroke[0]) {
					InkStrokesInfo strokes = MailWriteCanvas.GetStrokes();
					List<string> list3 = recognizer.RecognizeWord(strokes);
					foreach (string s3 in list3) {
						ret.Add(s3);
					}
				}
			}

			return ret;
		}

		/// <summary>
		/// Rebuilds the text line by line with "\n" endings, so lines "a" and "b" give "a\nb\n".
		/// </summary>
		private String GetMailText() {
			int lineCnt = MailKeyboardEdit.LineCount;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < lineCnt; i++) {
				sb.Append(MailKeyboardEdit.GetLine(i) + "\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Copies the given rectangle of the control's on-screen pixels into a new bitmap of the
		/// same size through BitBlt. Both device contexts are released before the Graphics objects
		/// are disposed.
		/// </summary>
		private System.Drawing.Bitmap CaptureControl(System.Windows.Forms.Control targetControl, System.Drawing.Rectangle rect) {
			//画面上のControlのDCを取得
			System.Drawing.Graphics g = targetControl.CreateGraphics();
			//ImageオブジェクトのGraphicsオブジェクトを作成
			System.Drawing.Bitmap canvas = new System.Drawing.Bitmap(rect.Width, rect.Height, g);
			System.Drawing.Graphics gCanvas = System.Drawing.Graphics.FromImage(canvas);
			//画面上のControlのDC取得とImageのGraphicsのDC取得
			IntPtr sourceDC = g.GetHdc();
			IntPtr canvasDC = gCanvas.GetHdc();
			//BitBltで画像をImageにコピー
			BitBlt(canvasDC, 0, 0,
				canvas.Width, canvas.Height,
				sourceDC,
				rect.X, rect.Y, SRCCOPY);
			//DCを解放
			g.ReleaseHdc(sourceDC);
			gCanvas.ReleaseHdc(canvasDC);
			//使ったオブジェクトを解放
			gCanvas.Dispose();
			g.Dispose();
			return canvas;
		}

		/// <summary>
		/// Captures the board area under the arrow picture as its background. UpdateCandidateList
		/// calls it just before making the arrow visible.
		/// </summary>
		private void SetArrowImageBackground() {
			Bitmap bitmap = (Bitmap)CaptureControl(this,new Rectangle(this.ArrowImage.Location,this.ArrowImage.Size)).Clone();
			this.ArrowImage.BackgroundImage = bitmap;
		}

		/// <summary>
		/// Draws a 3-pixel black divider at each region boundary; with width 324 and canvas width
		/// 488 the loop runs once, at x = 323.
		/// </summary>
		private void DrawSeparateLine() {
			int x = GetRecognizeWidth();
			for (int i = GetRecognizeWidth(); i < MailWriteCanvas.Width - 10; i += x) {
				PictureBox picture = new PictureBox();
				picture.BorderStyle = BorderStyle.None;
				picture.BackColor = Color.Black;
				picture.Size = new Size(3, MailWriteCanvas.Height);
				picture.Location = new Point(i - 1, 0);
				MailWriteCanvas.Controls.Add(picture);
			}
		}

		private int GetRecognizeWidth() {
			// Region width is two grid cells, 324 pixels with the designer GridSize of 162.
			return MailWriteCanvas.GridSize * 2;
		}

		protected override void Dispose(bool disposing) {
			// Frees the designer container, which owns RecognizeTimer.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}
