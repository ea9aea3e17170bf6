/*
 * Edits up to sixteen start/end value pairs and two inclusive-or-exclusive choices, checks them
 * and saves them into the static Options settings. The constructor loads the text boxes and radio
 * buttons from Options. Each edit in a row's two boxes runs that row's TextChanged handler, which
 * asks the InputValidator how the pair is filled and tints faulty boxes pale red. Pressing OK
 * checks all sixteen rows again and packs the accepted rows to the front of the static txAreaTop
 * and txAreaEnd arrays. It then writes them to Options, reloads the boxes from Options, and sets
 * DialogResult.OK only if the shared ErrorManager holds no messages. Cancel hides the form without
 * writing anything, and the clear buttons change only the controls on screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SYMELOR.Desktop.SlidingMenu
{
    /// <summary>
    /// Form whose editable controls come in sixteen numbered rows. Row n holds txAreanTop,
    /// txAreanEnd, a number label, a "～" separator label and btnClearn, placed 50 pixels apart
    /// inside the scrolling panel1. OK, Cancel, Clear, the title, both notice labels and the two
    /// radio groups sit outside the panel, so they stay visible while the rows scroll.
    /// </summary>
    public class SlidingMenuPainterAreaChoice : Form
    {
        /// <summary>
        /// Start strings from the last OK press. The field is public static, so every instance of
        /// the form shares it and other code can read it. btnOK_Click blanks all sixteen slots and
        /// then fills them from index 0 upward with accepted rows only. Slots 0 to cnt-1 therefore
        /// hold the packed rows in screen order, and the rest stay empty strings.
        /// </summary>
        public static string[] txAreaTop = new string[16];
        /// <summary>
        /// End strings matching txAreaTop slot for slot. btnOK_Click always writes both arrays at
        /// the same index in the same step, so slot i here is always the partner of slot i there.
        /// </summary>
        public static string[] txAreaEnd = new string[16];
        /// <summary>
        /// Per-form validator created in the constructor. Its validatePare result drives both the
        /// OK check and the live colouring, and only results 1 and 2 are acted on anywhere in this
        /// form. Its BAllDecimalDGV and BAllDateDGV flags decide whether a well-formed number or
        /// date is accepted at all.
        /// </summary>
        private InputValidator validator;
        /// <summary>
        /// Holds ErrorManager.Instance, so the message and location lists live outside this form.
        /// btnOK_Click clears them before and after its checks, so earlier messages never count
        /// against a press.
        /// </summary>
        private ErrorManager errorManager;
        /// <summary>
        /// Container released by Dispose when it has been set.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Runs btnOK_Click. Its tab index of 101 is shared with every row clear button.
        /// </summary>
        private Button btnOK;
        /// <summary>
        /// Runs btnCancel_Click, which hides the form without saving.
        /// </summary>
        private Button btnCancel;
        /// <summary>
        /// Runs btnClear_Click, which empties every row and resets both radio groups on screen.
        /// </summary>
        private Button btnClear;
        /// <summary>
        /// Bold heading that reads 範囲指定 (range specification).
        /// </summary>
        private Label LabTitle1;
        /// <summary>
        /// Notice telling the user that only numbers and yyyy/MM/dd dates are accepted, with two
        /// sample dates. These are the same two kinds the TextChanged handlers test for.
        /// </summary>
        private Label LabMessage1;
        /// <summary>
        /// Notice saying a faulty entry turns its box red. This matches the pale red BackColor the
        /// row handlers assign.
        /// </summary>
        private Label LabMessage2;
        /// <summary>
        /// When checked, Options.bColorFrom is saved as false. Its caption 以上 means "or more",
        /// while rbFrom1 reads より大きい, "greater than".
        /// </summary>
        private RadioButton rbFrom0;
        /// <summary>
        /// Saved as Options.bColorFrom true. UpdateOptionsFromTxAreaArray reads only rbFrom0, so
        /// any state where rbFrom0 is unchecked counts as this choice.
        /// </summary>
        private RadioButton rbFrom1;
        /// <summary>
        /// Holds both From buttons in one container. Checking one therefore unchecks the other
        /// without code, and exactly one stays on once SetTextBoxValuesFromOptions has run.
        /// </summary>
        private GroupBox gbFrom;
        /// <summary>
        /// When checked, Options.bColorTo is saved as false. Its caption 以下 means "or less".
        /// </summary>
        private RadioButton rbTo0;
        /// <summary>
        /// Caption より小さい, "less than". It is saved as Options.bColorTo true whenever rbTo0 is not
        /// checked.
        /// </summary>
        private RadioButton rbTo1;
        /// <summary>
        /// Holds the two To buttons, which are grouped apart from the From pair so each pair keeps
        /// its own single selection.
        /// </summary>
        private GroupBox gbTo;
        /// <summary>
        /// Scrolling container for all 80 row controls (16 rows of five). It is anchored on all
        /// four sides, so it grows with the form, and AutoScroll reveals the rows below its
        /// 432-pixel visible height.
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// The "～" sign between the start and end boxes of row 1.
        /// </summary>
        private Label txAreaLabel1;
        /// <summary>
        /// Shows "1." at the left of row 1.
        /// </summary>
        private Label txNumLabel1;
        /// <summary>
        /// Row 1 start box with tab index 1. Its TextChanged and txArea1End's both run
        /// txArea1_TextChanged. OK reads it into index 0, and focus returns here for error location
        /// 1 or any location outside 1 to 16.
        /// </summary>
        private TextBox txArea1Top;
        /// <summary>
        /// Row 1 end box with tab index 2, so Tab moves from start to end along each row.
        /// </summary>
        private TextBox txArea1End;
        /// <summary>
        /// Clears only row 1 through btnClear1_Click.
        /// </summary>
        private Button btnClear1;
        private Label txAreaLabel2;
        private Label txNumLabel2;
        /// <summary>
        /// Row 2 start box. OK reads it into working index 1, and error location 2 focuses it.
        /// </summary>
        private TextBox txArea2Top;
        private TextBox txArea2End;
        private Button btnClear2;
        private Label txAreaLabel3;
        private Label txNumLabel3;
        /// <summary>
        /// Row 3 start box, working index 2. Its tab index of 5 follows the 2n-1 pattern used by
        /// every start box.
        /// </summary>
        private TextBox txArea3Top;
        private TextBox txArea3End;
        private Button btnClear3;
        private Label txAreaLabel4;
        private Label txNumLabel4;
        /// <summary>
        /// Row 4 start box, working index 3. Error location 4 brings focus here.
        /// </summary>
        private TextBox txArea4Top;
        private TextBox txArea4End;
        private Button btnClear4;
        private Label txAreaLabel5;
        private Label txNumLabel5;
        /// <summary>
        /// Row 5 start box, working index 4, placed at y 230 inside panel1.
        /// </summary>
        private TextBox txArea5Top;
        private TextBox txArea5End;
        private Button btnClear5;
        private Label txAreaLabel6;
        private Label txNumLabel6;
        /// <summary>
        /// Row 6 start box. Both it and txArea6End raise txArea6_TextChanged.
        /// </summary>
        private TextBox txArea6Top;
        private TextBox txArea6End;
        private Button btnClear6;
        private Label txAreaLabel7;
        private Label txNumLabel7;
        /// <summary>
        /// Row 7 start box, working index 6. Error location 7 focuses it.
        /// </summary>
        private TextBox txArea7Top;
        private TextBox txArea7End;
        private Button btnClear7;
        private Label txAreaLabel8;
        private Label txNumLabel8;
        /// <summary>
        /// Row 8 start box, the last one fully visible at the panel's initial height before
        /// scrolling is needed.
        /// </summary>
        private TextBox txArea8Top;
        private TextBox txArea8End;
        private Button btnClear8;
        private Label txAreaLabel9;
        private Label txNumLabel9;
        /// <summary>
        /// Row 9 start box, working index 8. Its end partner has tab index 18.
        /// </summary>
        private TextBox txArea9Top;
        private TextBox txArea9End;
        private Button btnClear9;
        private Label txAreaLabel10;
        private Label txNumLabel10;
        /// <summary>
        /// Row 10 start box. From this row on, the number label moves 10 pixels left to fit
        /// two-digit numbers.
        /// </summary>
        private TextBox txArea10Top;
        private TextBox txArea10End;
        private Button btnClear10;
        private Label txAreaLabel11;
        private Label txNumLabel11;
        /// <summary>
        /// Row 11 start box, working index 10. Error location 11 focuses it.
        /// </summary>
        private TextBox txArea11Top;
        private TextBox txArea11End;
        private Button btnClear11;
        private Label txAreaLabel12;
        private Label txNumLabel12;
        /// <summary>
        /// Row 12 start box. The OK button sits at y 620 on the form, not inside the panel, so rows
        /// this low never overlap it.
        /// </summary>
        private TextBox txArea12Top;
        private TextBox txArea12End;
        private Button btnClear12;
        private Label txAreaLabel13;
        private Label txNumLabel13;
        /// <summary>
        /// Row 13 start box, working index 12.
        /// </summary>
        private TextBox txArea13Top;
        private TextBox txArea13End;
        private Button btnClear13;
        private Label txAreaLabel14;
        private Label txNumLabel14;
        /// <summary>
        /// Row 14 start box. Error location 14 focuses it.
        /// </summary>
        private TextBox txArea14Top;
        private TextBox txArea14End;
        private Button btnClear14;
        private Label txAreaLabel15;
        private Label txNumLabel15;
        /// <summary>
        /// Row 15 start box, working index 14.
        /// </summary>
        private TextBox txArea15Top;
        private TextBox txArea15End;
        private Button btnClear15;
        private Label txAreaLabel16;
        private Label txNumLabel16;
        /// <summary>
        /// Row 16 start box, the last row, at y 780 inside the panel. It is reached only by
        /// scrolling and is mapped to working index 15 and Options.ColorArea16Top.
        /// </summary>
        private TextBox txArea16Top;
        private TextBox txArea16End;
        private Button btnClear16;

        /// <summary>
        /// Builds the controls, attaches the validator and the shared error manager, and then shows
        /// the saved settings.
        /// </summary>
        public SlidingMenuPainterAreaChoice()
        {
            // Must run first, because it creates every control and attaches the TextChanged and
            // Click handlers that the following lines rely on.
            this.InitializeComponent();
            // Created before SetTextBoxValuesFromOptions because each Text assignment there can
            // raise a row's TextChanged handler, and that handler calls this.validator. Loading
            // the boxes first would make that call run on a null field.
            this.validator = new InputValidator();
            // The shared instance, not a new object, so btnOK_Click and any other user of
            // ErrorManager.Instance see the same lists.
            this.errorManager = ErrorManager.Instance;
            // Fills all 32 boxes and both radio groups from Options, so the form opens showing the
            // last saved ranges with their colours already worked out by the handlers.
            this.SetTextBoxValuesFromOptions();
        }

        /// <summary>
        /// Confirms the form. It reads all sixteen rows, keeps the rows validatePare marks 1 or 2
        /// and packs them into the static arrays, and saves them through
        /// UpdateOptionsFromTxAreaArray. It then reloads the boxes from Options and runs the extra
        /// validator check only when no row errors were found. With no messages at the end it sets
        /// DialogResult.OK. Otherwise it focuses the first reported row and shows every message.
        /// The error manager is empty again when the method returns.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            // Snapshot of the sixteen start boxes, index 0 for row 1 through index 15 for row 16.
            // It is taken before anything else because the reload near the end overwrites the
            // boxes.
            string[] strArray1 = new string[16]
            {
                txArea1Top.Text,
                txArea2Top.Text,
                txArea3Top.Text,
                txArea4Top.Text,
                txArea5Top.Text,
                txArea6Top.Text,
                txArea7Top.Text,
                txArea8Top.Text,
                txArea9Top.Text,
                txArea10Top.Text,
                txArea11Top.Text,
                txArea12Top.Text,
                txArea13Top.Text,
                txArea14Top.Text,
                txArea15Top.Text,
                txArea16Top.Text
            };
            // Matching snapshot of the end boxes. Index i here is always paired with index i of
            // strArray1 in the loop below.
            string[] strArray2 = new string[16]
            {
                txArea1End.Text,
                txArea2End.Text,
                txArea3End.Text,
                txArea4End.Text,
                txArea5End.Text,
                txArea6End.Text,
                txArea7End.Text,
                txArea8End.Text,
                txArea9End.Text,
                txArea10End.Text,
                txArea11End.Text,
                txArea12End.Text,
                txArea13End.Text,
                txArea14End.Text,
                txArea15End.Text,
                txArea16End.Text
            };
            // All thirty-two slots are blanked first, so no value from an earlier press survives
            // in a slot this press does not fill. After the loop, slots cnt to 15 are still these
            // empty strings.
            SlidingMenuPainterAreaChoice.txAreaTop[0] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[0] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[1] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[1] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[2] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[2] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[3] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[3] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[4] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[4] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[5] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[5] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[6] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[6] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[7] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[7] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[8] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[8] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[9] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[9] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[10] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[10] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[11] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[11] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[12] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[12] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[13] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[13] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[14] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[14] = "";
            SlidingMenuPainterAreaChoice.txAreaTop[15] = "";
            SlidingMenuPainterAreaChoice.txAreaEnd[15] = "";
            // Starts from empty lists, so only problems found during this press decide the
            // outcome.
            this.errorManager.ClearError();
            // cnt is both the number of rows accepted so far and the next free slot. Example: rows
            // 1 and 3 filled and row 2 dropped gives row 1 to slot 0, row 3 to slot 1, and cnt
            // ends at 2.
            int cnt = 0;
            // All sixteen rows are visited even when early ones are dropped. A dropped row leaves
            // no gap, because cnt does not advance for it.
            for (int index = 0; index < 16; ++index)
            {
                // Gets the real row index, unlike the TextChanged handlers, which always pass 0. A
                // result other than 1 or 2 drops the row with no message.
                switch (this.validator.validatePare(strArray1[index], strArray2[index], index))
                {
                    // Result 1, which going by its message means only the start or only the end
                    // has input, still keeps the row in the packed arrays. It also records an
                    // error, so OK is refused for this press.
                    case 1:
                        SlidingMenuPainterAreaChoice.txAreaTop[cnt] = strArray1[index];
                        SlidingMenuPainterAreaChoice.txAreaEnd[cnt] = strArray2[index];
                        // The message means "Only the start or the end has input in text box
                        // number {0}". The number is cnt + 1, the packed position. With row 1
                        // dropped and row 2 half filled it reads 1, which matches where the reload
                        // below shows that row.
                        this.errorManager.AddErrorMessage(string.Format("{0}番目のテキストボックスに開始または終了のみ入力があります。", cnt + 1));
                        // The same packed position is stored as the location the focus switch
                        // uses, so focus lands on the row as it appears after the reload.
                        this.errorManager.AddErrorLocations(cnt + 1);
                        // Advances only after both slots are written, keeping the two arrays
                        // aligned.
                        ++cnt;
                        break;
                    // Result 2 keeps the row with no message. Range order and value kinds are not
                    // checked here, only by the live colouring and by validateInputAndSizeAndDGV.
                    case 2:
                        SlidingMenuPainterAreaChoice.txAreaTop[cnt] = strArray1[index];
                        SlidingMenuPainterAreaChoice.txAreaEnd[cnt] = strArray2[index];
                        ++cnt;
                        break;
                }
            }
            // Saves the radio choices, and saves all slots plus the count unless slot 0 is empty
            // in both halves. It must run before the reload below, which reads Options back into
            // the boxes.
            this.UpdateOptionsFromTxAreaArray(cnt);
            // Slot 0 empty in both halves is taken as no usable row. The message means "The input
            // value could not be recognized" and points at row 1.
            if (SlidingMenuPainterAreaChoice.txAreaTop[0] == "" && SlidingMenuPainterAreaChoice.txAreaEnd[0] == "")
            {
                // Added after UpdateOptionsFromTxAreaArray returned early for the same condition,
                // so Options keeps its previous ranges while this message is shown.
                this.errorManager.AddErrorMessage("入力値を認識できませんでした。");
                this.errorManager.AddErrorLocations(1);
            }
            // Reloads every box from Options. After a full save the boxes show the packed rows.
            // After an early return they show the previously saved values and replace what was
            // typed. The Text assignments also re-run the row handlers, so colours match the
            // reloaded values.
            this.SetTextBoxValuesFromOptions();
            // The extra check runs only when the row checks passed, so its messages never mix with
            // row messages.
            if (this.errorManager.ErrorMessages.Count == 0)
                this.validator.validateInputAndSizeAndDGV();
            // The count is read again because the call above uses the same shared error manager,
            // and any message it records there must block success.
            if (this.errorManager.ErrorMessages.Count == 0)
            {
                // The only success path. The result is set, and the form stays open and keeps its
                // values until its caller acts on the result.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Only the first recorded location is used. With no locations, the messages are
                // still shown but focus does not move.
                if (this.errorManager.ErrorLocations.Count != 0)
                {
                    // Values 1 to 16 select that row's start box, and anything else falls to the
                    // default. The start box is always chosen even when the end box is the one at
                    // fault.
                    switch (this.errorManager.ErrorLocations[0])
                    {
                        // Location 1 can come from a half-filled first packed row or from the
                        // "could not recognize" message added above.
                        case 1:
                            txArea1Top.Focus();
                            break;
                        // Location 2 can only come from the packed row loop, when the second
                        // accepted row is half filled.
                        case 2:
                            txArea2Top.Focus();
                            break;
                        // Focus moves to row 3's start box. The panel scrolls to show it if it is
                        // out of view.
                        case 3:
                            txArea3Top.Focus();
                            break;
                        case 4:
                            txArea4Top.Focus();
                            break;
                        case 5:
                            txArea5Top.Focus();
                            break;
                        case 6:
                            txArea6Top.Focus();
                            break;
                        case 7:
                            txArea7Top.Focus();
                            break;
                        // Row 8 is the last row fully visible without scrolling, so locations
                        // above 8 bring a scroll as well as focus.
                        case 8:
                            txArea8Top.Focus();
                            break;
                        case 9:
                            txArea9Top.Focus();
                            break;
                        case 10:
                            txArea10Top.Focus();
                            break;
                        case 11:
                            txArea11Top.Focus();
                            break;
                        case 12:
                            txArea12Top.Focus();
                            break;
                        case 13:
                            txArea13Top.Focus();
                            break;
                        case 14:
                            txArea14Top.Focus();
                            break;
                        case 15:
                            txArea15Top.Focus();
                            break;
                        // Row 16, the highest location the packed loop can produce, because cnt
                        // never exceeds 15 when it is reported.
                        case 16:
                            txArea16Top.Focus();
                            break;
                        // Any location outside 1 to 16 falls back to the first start box.
                        default:
                            txArea1Top.Focus();
                            break;
                    }
                }
                // Each message opens its own blocking box titled 注意 (caution) with the information
                // icon, in the order the messages were added. Focus is set before the boxes
                // appear, so it is in place when they close.
                foreach (string errorMessage in this.errorManager.ErrorMessages)
                    MessageBox.Show(errorMessage, "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Cleared again so the shared error manager holds nothing from this press, whether it
            // succeeded or not.
            this.errorManager.ClearError();
        }

        /// <summary>
        /// Copies this form's choices into Options. The two radio flags are always saved. The
        /// sixteen ColorArea pairs and ColorCount are saved only when slot 0 of the static arrays
        /// is not empty in both halves. It expects btnOK_Click to have filled the arrays already,
        /// and its cnt argument becomes ColorCount unchanged.
        /// </summary>
        private void UpdateOptionsFromTxAreaArray(int cnt)
        {
            // rbFrom0 checked stores false and any other state stores true. This is saved even
            // when the row data below is not.
            if (this.rbFrom0.Checked)
                Options.bColorFrom = false;
            else
                Options.bColorFrom = true;
            // Same rule for the To group: rbTo0 checked means false.
            if (this.rbTo0.Checked)
                Options.bColorTo = false;
            else
                Options.bColorTo = true;
            // Keeps the saved ranges and count untouched when no usable row exists, so a press
            // with nothing usable never wipes earlier settings.
            if (SlidingMenuPainterAreaChoice.txAreaTop[0] == "" && SlidingMenuPainterAreaChoice.txAreaEnd[0] == "")
                return;
            // All sixteen pairs are written, including the empty slots after cnt. Ranges from an
            // earlier, longer save are therefore cleared rather than left behind.
            Options.ColorArea1Top = SlidingMenuPainterAreaChoice.txAreaTop[0];
            Options.ColorArea1End = SlidingMenuPainterAreaChoice.txAreaEnd[0];
            Options.ColorArea2Top = SlidingMenuPainterAreaChoice.txAreaTop[1];
            Options.ColorArea2End = SlidingMenuPainterAreaChoice.txAreaEnd[1];
            Options.ColorArea3Top = SlidingMenuPainterAreaChoice.txAreaTop[2];
            Options.ColorArea3End = SlidingMenuPainterAreaChoice.txAreaEnd[2];
            Options.ColorArea4Top = SlidingMenuPainterAreaChoice.txAreaTop[3];
            Options.ColorArea4End = SlidingMenuPainterAreaChoice.txAreaEnd[3];
            // Array index i always feeds the Options field numbered i + 1, so slot 4 becomes
            // ColorArea5.
            Options.ColorArea5Top = SlidingMenuPainterAreaChoice.txAreaTop[4];
            Options.ColorArea5End = SlidingMenuPainterAreaChoice.txAreaEnd[4];
            Options.ColorArea6Top = SlidingMenuPainterAreaChoice.txAreaTop[5];
            Options.ColorArea6End = SlidingMenuPainterAreaChoice.txAreaEnd[5];
            Options.ColorArea7Top = SlidingMenuPainterAreaChoice.txAreaTop[6];
            Options.ColorArea7End = SlidingMenuPainterAreaChoice.txAreaEnd[6];
            Options.ColorArea8Top = SlidingMenuPainterAreaChoice.txAreaTop[7];
            Options.ColorArea8End = SlidingMenuPainterAreaChoice.txAreaEnd[7];
            // Slot 8 feeds ColorArea9. Because rows are packed, this is the ninth accepted row,
            // not necessarily screen row 9.
            Options.ColorArea9Top = SlidingMenuPainterAreaChoice.txAreaTop[8];
            Options.ColorArea9End = SlidingMenuPainterAreaChoice.txAreaEnd[8];
            Options.ColorArea10Top = SlidingMenuPainterAreaChoice.txAreaTop[9];
            Options.ColorArea10End = SlidingMenuPainterAreaChoice.txAreaEnd[9];
            Options.ColorArea11Top = SlidingMenuPainterAreaChoice.txAreaTop[10];
            Options.ColorArea11End = SlidingMenuPainterAreaChoice.txAreaEnd[10];
            Options.ColorArea12Top = SlidingMenuPainterAreaChoice.txAreaTop[11];
            Options.ColorArea12End = SlidingMenuPainterAreaChoice.txAreaEnd[11];
            Options.ColorArea13Top = SlidingMenuPainterAreaChoice.txAreaTop[12];
            Options.ColorArea13End = SlidingMenuPainterAreaChoice.txAreaEnd[12];
            Options.ColorArea14Top = SlidingMenuPainterAreaChoice.txAreaTop[13];
            Options.ColorArea14End = SlidingMenuPainterAreaChoice.txAreaEnd[13];
            Options.ColorArea15Top = SlidingMenuPainterAreaChoice.txAreaTop[14];
            Options.ColorArea15End = SlidingMenuPainterAreaChoice.txAreaEnd[14];
            // The last pair. It is filled only when all sixteen rows were accepted and is
            // otherwise an empty string.
            Options.ColorArea16Top = SlidingMenuPainterAreaChoice.txAreaTop[15];
            Options.ColorArea16End = SlidingMenuPainterAreaChoice.txAreaEnd[15];
            // Equals the number of kept rows, half-filled ones included. Example: rows 1 and 4
            // kept fills slots 0 and 1 and stores ColorCount 2.
            Options.ColorCount = cnt;
        }

        /// <summary>
        /// Pushes the saved Options values into all 32 boxes and both radio groups. It is called at
        /// construction and after every OK press, so the screen always ends up showing what Options
        /// holds. Because each Text assignment can run a row handler, the validator must exist
        /// before this runs.
        /// </summary>
        private void SetTextBoxValuesFromOptions()
        {
            // Row 1's start is assigned while its end still holds the old text, so the handler may
            // briefly judge a mixed pair. The End assignment on the next line runs it again on the
            // final values.
            this.txArea1Top.Text = Options.ColorArea1Top;
            this.txArea1End.Text = Options.ColorArea1End;
            this.txArea2Top.Text = Options.ColorArea2Top;
            this.txArea2End.Text = Options.ColorArea2End;
            this.txArea3Top.Text = Options.ColorArea3Top;
            this.txArea3End.Text = Options.ColorArea3End;
            this.txArea4Top.Text = Options.ColorArea4Top;
            this.txArea4End.Text = Options.ColorArea4End;
            this.txArea5Top.Text = Options.ColorArea5Top;
            this.txArea5End.Text = Options.ColorArea5End;
            this.txArea6Top.Text = Options.ColorArea6Top;
            this.txArea6End.Text = Options.ColorArea6End;
            this.txArea7Top.Text = Options.ColorArea7Top;
            this.txArea7End.Text = Options.ColorArea7End;
            this.txArea8Top.Text = Options.ColorArea8Top;
            this.txArea8End.Text = Options.ColorArea8End;
            // Row 9's values come from ColorArea9. After a packing OK press, rows that held no
            // accepted pair come back as the empty strings written by
            // UpdateOptionsFromTxAreaArray.
            this.txArea9Top.Text = Options.ColorArea9Top;
            this.txArea9End.Text = Options.ColorArea9End;
            this.txArea10Top.Text = Options.ColorArea10Top;
            this.txArea10End.Text = Options.ColorArea10End;
            this.txArea11Top.Text = Options.ColorArea11Top;
            this.txArea11End.Text = Options.ColorArea11End;
            this.txArea12Top.Text = Options.ColorArea12Top;
            this.txArea12End.Text = Options.ColorArea12End;
            this.txArea13Top.Text = Options.ColorArea13Top;
            this.txArea13End.Text = Options.ColorArea13End;
            this.txArea14Top.Text = Options.ColorArea14Top;
            this.txArea14End.Text = Options.ColorArea14End;
            this.txArea15Top.Text = Options.ColorArea15Top;
            this.txArea15End.Text = Options.ColorArea15End;
            // Row 16 is loaded last. Its handler is the final one raised by this method.
            this.txArea16Top.Text = Options.ColorArea16Top;
            this.txArea16End.Text = Options.ColorArea16End;
            // bColorFrom false checks rbFrom0. Both buttons share gbFrom, so checking one unchecks
            // the other and the pair always ends with exactly one selected.
            if (!Options.bColorFrom)
                this.rbFrom0.Checked = true;
            else
                this.rbFrom1.Checked = true;
            // Same for the To group: false selects rbTo0 (or less), true selects rbTo1 (less
            // than).
            if (!Options.bColorTo)
                this.rbTo0.Checked = true;
            else
                this.rbTo1.Checked = true;
        }

        /// <summary>
        /// Abandons the edit. Nothing is written to Options or to the static arrays, and the boxes
        /// keep whatever was typed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Gives the caller a Cancel result.
            this.DialogResult = DialogResult.Cancel;
            // Hides rather than closes, so this instance and its controls stay usable if it is
            // shown again.
            this.Hide();
        }

        /// <summary>
        /// Empties all 32 boxes and resets both radio groups. Only the screen changes. Options and
        /// the static arrays change only if OK is pressed afterwards, and Cancel after a clear
        /// keeps the old settings.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Each assignment raises row 1's handler on the new pair, so colours follow the boxes
            // as they empty one by one.
            this.txArea1Top.Text = "";
            this.txArea1End.Text = "";
            this.txArea2Top.Text = "";
            this.txArea2End.Text = "";
            this.txArea3Top.Text = "";
            this.txArea3End.Text = "";
            this.txArea4Top.Text = "";
            this.txArea4End.Text = "";
            this.txArea5Top.Text = "";
            this.txArea5End.Text = "";
            this.txArea6Top.Text = "";
            this.txArea6End.Text = "";
            this.txArea7Top.Text = "";
            this.txArea7End.Text = "";
            // Row 8's start is emptied while its end may still hold text, so its handler can tint
            // briefly until the next assignment.
            this.txArea8Top.Text = "";
            this.txArea8End.Text = "";
            this.txArea9Top.Text = "";
            this.txArea9End.Text = "";
            this.txArea10Top.Text = "";
            this.txArea10End.Text = "";
            this.txArea11Top.Text = "";
            this.txArea11End.Text = "";
            this.txArea12Top.Text = "";
            this.txArea12End.Text = "";
            this.txArea13Top.Text = "";
            this.txArea13End.Text = "";
            this.txArea14Top.Text = "";
            this.txArea14End.Text = "";
            this.txArea15Top.Text = "";
            this.txArea15End.Text = "";
            this.txArea16Top.Text = "";
            // The last box emptied. After this line every row handler has seen both of its boxes
            // empty.
            this.txArea16End.Text = "";
            // Resets to the choice that SetTextBoxValuesFromOptions shows when Options.bColorFrom
            // is false. The sibling rbFrom1 is unchecked by the group box.
            rbFrom0.Checked = true;
            // Same reset for the To group, matching bColorTo false.
            rbTo0.Checked = true;
        }

        /// <summary>
        /// Clears row 1 only. After the first assignment the end still has text, so the handler can
        /// briefly see a one-sided pair before the second assignment runs it again.
        /// </summary>
        private void btnClear1_Click(object sender, EventArgs e)
        {
            this.txArea1Top.Text = "";
            this.txArea1End.Text = "";
        }

        /// <summary>
        /// Clears row 2 only. The other rows, the radio buttons and Options keep their values until
        /// OK.
        /// </summary>
        private void btnClear2_Click(object sender, EventArgs e)
        {
            this.txArea2Top.Text = "";
            this.txArea2End.Text = "";
        }

        /// <summary>
        /// Clears row 3. If OK then drops this row, the rows below it move up one slot once the
        /// boxes are reloaded.
        /// </summary>
        private void btnClear3_Click(object sender, EventArgs e)
        {
            this.txArea3Top.Text = "";
            this.txArea3End.Text = "";
        }

        /// <summary>
        /// Empties txArea4Top first, then txArea4End. Each assignment raises txArea4_TextChanged.
        /// </summary>
        private void btnClear4_Click(object sender, EventArgs e)
        {
            this.txArea4Top.Text = "";
            this.txArea4End.Text = "";
        }

        /// <summary>
        /// Row 5's clear button sits at x 460 beside its row. Like every row clear button it has
        /// tab index 101.
        /// </summary>
        private void btnClear5_Click(object sender, EventArgs e)
        {
            this.txArea5Top.Text = "";
            this.txArea5End.Text = "";
        }

        /// <summary>
        /// Clears row 6. This handler is attached only to btnClear6, so each row button touches its
        /// own pair alone.
        /// </summary>
        private void btnClear6_Click(object sender, EventArgs e)
        {
            this.txArea6Top.Text = "";
            this.txArea6End.Text = "";
        }

        /// <summary>
        /// Clears row 7. Nothing here touches the static arrays, so other code reading them still
        /// sees the last OK press.
        /// </summary>
        private void btnClear7_Click(object sender, EventArgs e)
        {
            this.txArea7Top.Text = "";
            this.txArea7End.Text = "";
        }

        /// <summary>
        /// Empties row 8. Row 8 is the lowest row visible without scrolling, so this is the lowest
        /// clear button reachable without scrolling.
        /// </summary>
        private void btnClear8_Click(object sender, EventArgs e)
        {
            this.txArea8Top.Text = "";
            this.txArea8End.Text = "";
        }

        /// <summary>
        /// Clears row 9 on screen. The saved ColorArea9 value stays until OK writes new values.
        /// </summary>
        private void btnClear9_Click(object sender, EventArgs e)
        {
            this.txArea9Top.Text = "";
            this.txArea9End.Text = "";
        }

        /// <summary>
        /// Clears row 10, whose number label starts 10 pixels further left than rows 1 to 9.
        /// </summary>
        private void btnClear10_Click(object sender, EventArgs e)
        {
            this.txArea10Top.Text = "";
            this.txArea10End.Text = "";
        }

        /// <summary>
        /// Empties row 11. Its colours are rebuilt by txArea11_TextChanged as each box is set.
        /// </summary>
        private void btnClear11_Click(object sender, EventArgs e)
        {
            this.txArea11Top.Text = "";
            this.txArea11End.Text = "";
        }

        /// <summary>
        /// Clears row 12. Pressing OK afterwards lets validatePare decide whether an empty row is
        /// kept.
        /// </summary>
        private void btnClear12_Click(object sender, EventArgs e)
        {
            this.txArea12Top.Text = "";
            this.txArea12End.Text = "";
        }

        /// <summary>
        /// Clears row 13. The start is set before the end, as in every row clear handler.
        /// </summary>
        private void btnClear13_Click(object sender, EventArgs e)
        {
            this.txArea13Top.Text = "";
            this.txArea13End.Text = "";
        }

        /// <summary>
        /// Empties row 14. The radio groups are untouched, unlike in btnClear_Click.
        /// </summary>
        private void btnClear14_Click(object sender, EventArgs e)
        {
            this.txArea14Top.Text = "";
            this.txArea14End.Text = "";
        }

        /// <summary>
        /// Clears row 15 without moving focus, so typing can continue wherever the caret was.
        /// </summary>
        private void btnClear15_Click(object sender, EventArgs e)
        {
            this.txArea15Top.Text = "";
            this.txArea15End.Text = "";
        }

        /// <summary>
        /// Clears the last row. It is reachable only after scrolling panel1 to its bottom.
        /// </summary>
        private void btnClear16_Click(object sender, EventArgs e)
        {
            this.txArea16Top.Text = "";
            this.txArea16End.Text = "";
        }

        /// <summary>
        /// Re-colours row 1 whenever either of its boxes changes. It is attached to both txArea1Top
        /// and txArea1End, so an edit on either side re-checks the whole pair. A faulty box gets
        /// ARGB 255,255,192,192, a pale red, and an accepted box gets SystemColors.Window. The
        /// pair's shape comes from validatePare, each side's kind from decimal.TryParse and an
        /// exact yyyy/MM/dd date parse, and the verdict on a kind from BAllDecimalDGV and
        /// BAllDateDGV. Only BackColor changes; nothing is stored.
        /// </summary>
        private void txArea1_TextChanged(object sender, EventArgs e)
        {
            // The only accepted date pattern. With a null provider, TryParseExact uses the current
            // culture, and "/" in the pattern means that culture's date separator. Under a culture
            // using "/", '2024/01/31' parses and '2024-01-31' does not.
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            // Index 0 is passed for every row here, unlike btnOK_Click, which passes the row
            // index. At this level only result 1 is set apart; everything else goes to the default
            // branch.
            switch (this.validator.validatePare(this.txArea1Top.Text, this.txArea1End.Text, 0))
            {
                // Result 1, the one-sided case. The blank side is always tinted. The filled side
                // stays plain only when it is a number and BAllDecimalDGV is true, or a date and
                // BAllDateDGV is true.
                case 1:
                    // Blank means empty, null or only whitespace, so a start holding just spaces
                    // takes this branch.
                    if (string.IsNullOrWhiteSpace(this.txArea1Top.Text))
                    {
                        this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        // Resets the filled side first. The checks below can then only add a tint
                        // to it, and a correct value loses any earlier one.
                        this.txArea1End.BackColor = SystemColors.Window;
                        decimal result1;
                        // decimal.TryParse follows the current culture and the default number
                        // style. Signs, a decimal point and group separators are read, exponents
                        // are not.
                        if (decimal.TryParse(this.txArea1End.Text, out result1))
                        {
                            // A number is acceptable only while the validator reports
                            // BAllDecimalDGV as true.
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // Tried only after the decimal parse failed, so text that reads as a
                        // number is never judged as a date.
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea1End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // Neither a number nor a yyyy/MM/dd date: the filled side is tinted too.
                        // For example, 'abc' with an empty start leaves both boxes pale red.
                        this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // Mirror of the branch above for an empty end box. The tints are swapped and
                    // the start is the side examined.
                    if (string.IsNullOrWhiteSpace(this.txArea1End.Text))
                    {
                        this.txArea1Top.BackColor = SystemColors.Window;
                        this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea1Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea1Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // Reached when result 1 comes back but neither box is blank by
                    // IsNullOrWhiteSpace. Both colours are left as they were.
                    break;
                // Every other result first puts both boxes back to the window colour, so a row
                // that stops being faulty loses its tint.
                default:
                    this.txArea1Top.BackColor = SystemColors.Window;
                    this.txArea1End.BackColor = SystemColors.Window;
                    // Calls validatePare again with the same arguments instead of reusing the
                    // switch value. Only 2 goes on to the checks below; any other result leaves
                    // the row plain.
                    if (this.validator.validatePare(this.txArea1Top.Text, this.txArea1End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // Both sides numeric. The comparison is strict, so equal bounds such as 5
                        // and 5 stay plain while 10 then 5 tints both.
                        if (decimal.TryParse(this.txArea1Top.Text, out result1) && decimal.TryParse(this.txArea1End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            // A numeric pair in the right order is still tinted on both sides when
                            // BAllDecimalDGV is false.
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // Both sides dates. '2024/12/31' then '2024/01/01' tints both, and equal
                        // dates are allowed.
                        if (DateTime.TryParseExact(this.txArea1Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea1End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            // A correctly ordered date pair is accepted only while BAllDateDGV is
                            // true.
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // Mixed or unparsable pair, for example '3' and '2024/01/01'. With
                        // BAllDecimalDGV true, the side that parses as a number stays plain and
                        // the other is tinted. The start is tested first, so '3' in the start
                        // tints only the end.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea1Top.Text, out result1))
                            {
                                this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            // The start is not a number but the end is, so only the start is
                            // marked.
                            if (decimal.TryParse(this.txArea1End.Text, out result2))
                            {
                                this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            // Neither side is a number while numbers are the accepted kind, so
                            // both are marked.
                            this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Consulted only when BAllDecimalDGV is false. It judges the mixed pair by
                        // dates in the same one-side-at-a-time way.
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea1Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea1End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Neither flag set: every mixed or unparsable pair tints both boxes.
                        this.txArea1Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea1End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 2's colouring handler, raised by txArea2Top and txArea2End. Its branches match row
        /// 1's; only the boxes differ. Trace start '7', end empty: the empty end is tinted, '7'
        /// parses as a decimal, and the start stays plain when BAllDecimalDGV is true but is tinted
        /// when it is false.
        /// </summary>
        private void txArea2_TextChanged(object sender, EventArgs e)
        {
            // Rebuilt on each call. It lists one pattern only, so no other date layout is ever
            // accepted in row 2.
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea2Top.Text, this.txArea2End.Text, 0))
            {
                case 1:
                    if (string.IsNullOrWhiteSpace(this.txArea2Top.Text))
                    {
                        this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea2End.BackColor = SystemColors.Window;
                        // result1 is only a parse target. Its value is never compared in the
                        // one-sided branches.
                        decimal result1;
                        if (decimal.TryParse(this.txArea2End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea2End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // Reached only when the start box has text, so in the trace above this branch
                    // tints txArea2End and then judges '7'.
                    if (string.IsNullOrWhiteSpace(this.txArea2End.Text))
                    {
                        this.txArea2Top.BackColor = SystemColors.Window;
                        this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea2Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea2Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Tints from an earlier edit are removed before anything is judged, for
                    // example once the missing end of a half-filled row is typed.
                    this.txArea2Top.BackColor = SystemColors.Window;
                    this.txArea2End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea2Top.Text, this.txArea2End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // Start '3', end '8': both parse and 3 is not greater than 8, so both stay
                        // plain unless BAllDecimalDGV is false.
                        if (decimal.TryParse(this.txArea2Top.Text, out result1) && decimal.TryParse(this.txArea2End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // Reached only after the numeric test failed for at least one side, so
                        // '2024/01/01' with '2024/02/01' lands here and is judged by BAllDateDGV.
                        if (DateTime.TryParseExact(this.txArea2Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea2End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // Start 'x', end '4' with BAllDecimalDGV true: the start fails TryParse
                        // and the end passes, so only txArea2Top is tinted.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea2Top.Text, out result1))
                            {
                                this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea2End.Text, out result2))
                            {
                                this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // A true BAllDecimalDGV decides mixed pairs before this test, so dates are
                        // weighed here only when numbers are not accepted.
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea2Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea2End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Neither flag true: any mixed or unparsable pair, such as 'a' and 'b',
                        // tints both boxes of row 2.
                        this.txArea2Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea2End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 3's handler. Trace start '2024/05/01', end empty: the end is tinted and the start
        /// fails the decimal parse because of the slashes. It passes the exact date parse and is
        /// tinted too when BAllDateDGV is false, so both boxes show pale red.
        /// </summary>
        private void txArea3_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea3Top.Text, this.txArea3End.Text, 0))
            {
                case 1:
                    // Same whitespace rule as the other rows. A start holding a tab or spaces
                    // counts as missing, and the start box receives the tint.
                    if (string.IsNullOrWhiteSpace(this.txArea3Top.Text))
                    {
                        this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea3End.BackColor = SystemColors.Window;
                        decimal result1;
                        if (decimal.TryParse(this.txArea3End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        // An end of '2024/13/01' has no month 13, so the exact parse fails and the
                        // end is tinted even when BAllDateDGV is true.
                        if (DateTime.TryParseExact(this.txArea3End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(this.txArea3End.Text))
                    {
                        this.txArea3Top.BackColor = SystemColors.Window;
                        this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea3Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        // Date test for the start side of a half-filled row. It is reached only
                        // after the start failed decimal.TryParse.
                        if (DateTime.TryParseExact(this.txArea3Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Entry to the default branch. The reset happens for every result other than
                    // 1, including pairs that turn out to be empty.
                    this.txArea3Top.BackColor = SystemColors.Window;
                    this.txArea3End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea3Top.Text, this.txArea3End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // Either parse failing sends the pair on to the date test. '12' with 'abc'
                        // stops here because 'abc' is not a number.
                        if (decimal.TryParse(this.txArea3Top.Text, out result1) && decimal.TryParse(this.txArea3End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // '2024/03/01' then '2024/03/15' passes both parses. The start is earlier,
                        // so the outcome rests on BAllDateDGV alone.
                        if (DateTime.TryParseExact(this.txArea3Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea3End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea3Top.Text, out result1))
                            {
                                this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea3End.Text, out result2))
                            {
                                this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // For '2024/03/01' with 'n/a', BAllDecimalDGV false and BAllDateDGV true,
                        // the start parses as a date, so only txArea3End is tinted.
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea3Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea3End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        this.txArea3Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea3End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 4's handler. Trace start '-1', end '1' when validatePare returns 2 for them: the
        /// default branch clears both tints, both parse as decimals, and -1 is not greater than 1.
        /// The pair stays plain when BAllDecimalDGV is true.
        /// </summary>
        private void txArea4_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea4Top.Text, this.txArea4End.Text, 0))
            {
                case 1:
                    // Whichever box is blank receives the tint first. The examined side can then
                    // only gain a tint, never remove the blank side's one.
                    if (string.IsNullOrWhiteSpace(this.txArea4Top.Text))
                    {
                        this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea4End.BackColor = SystemColors.Window;
                        decimal result1;
                        // '1e3' is not accepted by decimal.TryParse's default number style, so
                        // such an end is treated as text. It fails the date parse as well and is
                        // tinted.
                        if (decimal.TryParse(this.txArea4End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea4End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(this.txArea4End.Text))
                    {
                        this.txArea4Top.BackColor = SystemColors.Window;
                        // The missing end's tint is applied before the start is examined, and the
                        // start's checks never touch txArea4End again.
                        this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea4Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea4Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Both boxes return to the window colour here, so the tints below describe
                    // only the current pair.
                    this.txArea4Top.BackColor = SystemColors.Window;
                    this.txArea4End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea4Top.Text, this.txArea4End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        if (decimal.TryParse(this.txArea4Top.Text, out result1) && decimal.TryParse(this.txArea4End.Text, out result2))
                        {
                            // Strict '>' on decimals: '-1' then '1' passes and '1' then '-1' tints
                            // both. Trailing zeros do not matter, so '1.0' and '1' are equal.
                            if (result1 > result2)
                            {
                                this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // With DateTimeStyles.None, leading or trailing spaces make the exact
                        // parse fail, so ' 2024/01/01' is not read as a date.
                        if (DateTime.TryParseExact(this.txArea4Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea4End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea4Top.Text, out result1))
                            {
                                this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea4End.Text, out result2))
                            {
                                this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        if (this.validator.BAllDateDGV)
                        {
                            // result4 is reused as a throwaway target. Only whether each side
                            // parses matters in this block.
                            if (DateTime.TryParseExact(this.txArea4Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea4End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        this.txArea4Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea4End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 5's handler. Trace start '1.5', end '1.25' under a culture with '.' as the decimal
        /// point: both parse and 1.5 is greater than 1.25, so both boxes are tinted whatever the
        /// flags say.
        /// </summary>
        private void txArea5_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea5Top.Text, this.txArea5End.Text, 0))
            {
                case 1:
                    if (string.IsNullOrWhiteSpace(this.txArea5Top.Text))
                    {
                        this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea5End.BackColor = SystemColors.Window;
                        decimal result1;
                        // Parsing follows the current culture, so the same text can be read
                        // differently, or not at all, under another culture.
                        if (decimal.TryParse(this.txArea5End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea5End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // End blank with a start filled: the end is tinted and the start alone decides
                    // its own colour below.
                    if (string.IsNullOrWhiteSpace(this.txArea5End.Text))
                    {
                        this.txArea5Top.BackColor = SystemColors.Window;
                        this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea5Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea5Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Default branch for row 5. Any earlier tint on either box is removed before
                    // the pair is judged again.
                    this.txArea5Top.BackColor = SystemColors.Window;
                    this.txArea5End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea5Top.Text, this.txArea5End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        if (decimal.TryParse(this.txArea5Top.Text, out result1) && decimal.TryParse(this.txArea5End.Text, out result2))
                        {
                            // The order check runs before the flag check, so a reversed pair is
                            // tinted even when its kind would be accepted.
                            if (result1 > result2)
                            {
                                this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // A pair reaching here is not numeric on both sides, so text such as
                        // '2024/05/01' is never compared as a number.
                        if (DateTime.TryParseExact(this.txArea5Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea5End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // With BAllDecimalDGV true and start '2', end 'two', the start parses, so
                        // only txArea5End turns pale red.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea5Top.Text, out result1))
                            {
                                this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea5End.Text, out result2))
                            {
                                this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Date-only acceptance for mixed pairs. A start date with a text end tints
                        // just the end.
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea5Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea5End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Fallback when neither kind is accepted: both row 5 boxes are tinted.
                        this.txArea5Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea5End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 6's handler. Trace start 'abc', end 'xyz' with validatePare returning 2: neither the
        /// numeric nor the date pair test succeeds, so the mixed-pair tail runs. Neither side
        /// parses on its own either, so both boxes are tinted whichever flag is set.
        /// </summary>
        private void txArea6_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea6Top.Text, this.txArea6End.Text, 0))
            {
                case 1:
                    if (string.IsNullOrWhiteSpace(this.txArea6Top.Text))
                    {
                        this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea6End.BackColor = SystemColors.Window;
                        decimal result1;
                        // In the one-sided case, 'xyz' as the only value fails this parse and the
                        // date parse, ending with the end tinted as well.
                        if (decimal.TryParse(this.txArea6End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea6End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // Row 6 with only a start: the start is judged below and the end is tinted
                    // here.
                    if (string.IsNullOrWhiteSpace(this.txArea6End.Text))
                    {
                        this.txArea6Top.BackColor = SystemColors.Window;
                        this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea6Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea6Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Both tints are dropped here. For 'abc' and 'xyz' they come straight back a
                    // few lines later.
                    this.txArea6Top.BackColor = SystemColors.Window;
                    this.txArea6End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea6Top.Text, this.txArea6End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // 'abc' fails decimal.TryParse, so the numeric comparison is skipped for
                        // the trace pair.
                        if (decimal.TryParse(this.txArea6Top.Text, out result1) && decimal.TryParse(this.txArea6End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // 'abc' also fails the exact date parse, so the date comparison is skipped
                        // too.
                        if (DateTime.TryParseExact(this.txArea6Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea6End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // With BAllDecimalDGV true, 'abc' and 'xyz' both fail TryParse, so the
                        // code after both inner tests tints both boxes.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea6Top.Text, out result1))
                            {
                                this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea6End.Text, out result2))
                            {
                                this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // With only BAllDateDGV true, the trace pair again fails both date parses
                        // and ends with both boxes tinted.
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea6Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea6End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Neither flag set: the trace pair ends here, with both row 6 boxes pale
                        // red.
                        this.txArea6Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea6End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 7's handler. Trace start '2024/02/29', end '2024/02/30': the first is a real
        /// leap-day date, but the second names a day that does not exist, so its exact parse fails.
        /// With BAllDateDGV true and BAllDecimalDGV false, only txArea7End is tinted.
        /// </summary>
        private void txArea7_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea7Top.Text, this.txArea7End.Text, 0))
            {
                case 1:
                    // The start is blank: it is tinted unconditionally and the end is the value
                    // examined.
                    if (string.IsNullOrWhiteSpace(this.txArea7Top.Text))
                    {
                        this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea7End.BackColor = SystemColors.Window;
                        decimal result1;
                        if (decimal.TryParse(this.txArea7End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        // A day such as 2024/02/30 fails here because TryParseExact checks the
                        // calendar, not just the digits.
                        if (DateTime.TryParseExact(this.txArea7End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // Start present, end missing: the pale red moves to the end box and the
                    // start's kind is judged below.
                    if (string.IsNullOrWhiteSpace(this.txArea7End.Text))
                    {
                        this.txArea7Top.BackColor = SystemColors.Window;
                        this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea7Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea7Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Reset for row 7. Together with the next line this keeps the row plain when
                    // the second validatePare call returns anything but 2.
                    this.txArea7Top.BackColor = SystemColors.Window;
                    this.txArea7End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea7Top.Text, this.txArea7End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // '2024/02/29' is not a number, so the trace leaves the numeric test at
                        // once.
                        if (decimal.TryParse(this.txArea7Top.Text, out result1) && decimal.TryParse(this.txArea7End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // Both sides must parse for this test. The trace end fails, so control
                        // moves on to the flag-driven tests.
                        if (DateTime.TryParseExact(this.txArea7Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea7End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // Skipped in the trace because BAllDecimalDGV is false there.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea7Top.Text, out result1))
                            {
                                this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea7End.Text, out result2))
                            {
                                this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        if (this.validator.BAllDateDGV)
                        {
                            // The trace start parses as a date, so only the end is marked and the
                            // block ends.
                            if (DateTime.TryParseExact(this.txArea7Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea7End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Neither flag set: a pair with one impossible date is tinted on both
                        // sides.
                        this.txArea7Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea7End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 8's handler. Trace start '0', end '2024/01/01' with BAllDecimalDGV false and
        /// BAllDateDGV true: the pair is neither all-numeric nor all-date. The date test finds the
        /// start is not a date but the end is, so only txArea8Top is tinted.
        /// </summary>
        private void txArea8_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea8Top.Text, this.txArea8End.Text, 0))
            {
                case 1:
                    // When the start is blank, the end alone is judged, and '0' there stays plain
                    // only with BAllDecimalDGV true.
                    if (string.IsNullOrWhiteSpace(this.txArea8Top.Text))
                    {
                        this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea8End.BackColor = SystemColors.Window;
                        decimal result1;
                        if (decimal.TryParse(this.txArea8End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea8End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // End blank with start '0': the start passes decimal.TryParse, so its colour
                    // depends only on BAllDecimalDGV.
                    if (string.IsNullOrWhiteSpace(this.txArea8End.Text))
                    {
                        this.txArea8Top.BackColor = SystemColors.Window;
                        this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea8Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea8Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Entry for a row-8 pair that is not one-sided. Tints are reset before the
                    // second validatePare call.
                    this.txArea8Top.BackColor = SystemColors.Window;
                    this.txArea8End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea8Top.Text, this.txArea8End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // The trace end fails this parse, so '0' is never compared against it.
                        if (decimal.TryParse(this.txArea8Top.Text, out result1) && decimal.TryParse(this.txArea8End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // The trace start fails the date parse, so the pair is not compared as
                        // dates either.
                        if (DateTime.TryParseExact(this.txArea8Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea8End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // Skipped in the trace. With BAllDecimalDGV true instead, '0' would parse
                        // and only the end would be tinted.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea8Top.Text, out result1))
                            {
                                this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea8End.Text, out result2))
                            {
                                this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        if (this.validator.BAllDateDGV)
                        {
                            // The trace start fails this parse, so control falls to the end test
                            // below.
                            if (DateTime.TryParseExact(this.txArea8Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            // The trace end parses as a date, which marks the start as the faulty
                            // side.
                            if (DateTime.TryParseExact(this.txArea8End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Neither flag set: the trace pair would tint both boxes here.
                        this.txArea8Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea8End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 9's handler. Trace start of three spaces, end '20': IsNullOrWhiteSpace treats the
        /// start as blank, so if validatePare returns 1 the start is tinted and '20' is judged by
        /// BAllDecimalDGV.
        /// </summary>
        private void txArea9_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea9Top.Text, this.txArea9End.Text, 0))
            {
                case 1:
                    // Spaces-only text counts as blank here even though its Text is not empty.
                    if (string.IsNullOrWhiteSpace(this.txArea9Top.Text))
                    {
                        this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea9End.BackColor = SystemColors.Window;
                        decimal result1;
                        // '20' parses as a decimal. With BAllDecimalDGV false it turns pale red
                        // next to the tinted blank start.
                        if (decimal.TryParse(this.txArea9End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea9End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // A start of '20' with an end of only spaces follows this mirrored path, and
                    // the end takes the tint.
                    if (string.IsNullOrWhiteSpace(this.txArea9End.Text))
                    {
                        this.txArea9Top.BackColor = SystemColors.Window;
                        this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea9Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea9Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Reached when validatePare returns anything but 1 for row 9. Both tints are
                    // cleared.
                    this.txArea9Top.BackColor = SystemColors.Window;
                    this.txArea9End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea9Top.Text, this.txArea9End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // If the start had real text such as '5' and the end were '20', both parse
                        // here and the order 5 ≤ 20 holds.
                        if (decimal.TryParse(this.txArea9Top.Text, out result1) && decimal.TryParse(this.txArea9End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // Whitespace around a date defeats this exact parse, so a padded date
                        // never counts as a date pair.
                        if (DateTime.TryParseExact(this.txArea9Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea9End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // Mixed row 9 pair under the numeric flag. The first side that parses as a
                        // number clears the other side's tint.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea9Top.Text, out result1))
                            {
                                this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea9End.Text, out result2))
                            {
                                this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Dates alone are accepted: the first side that parses as a date is
                        // treated as correct.
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea9Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea9End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Both flags false: row 9 is tinted on both sides.
                        this.txArea9Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea9End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 10's handler. Trace start '100', end '100': both parse and 100 is not greater than
        /// 100, so equal bounds pass the order test. The pair stays plain when BAllDecimalDGV is
        /// true and is tinted on both sides when it is false.
        /// </summary>
        private void txArea10_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea10Top.Text, this.txArea10End.Text, 0))
            {
                case 1:
                    // The first row whose number label sits 10 pixels further left. The handler
                    // logic is the same as the single-digit rows.
                    if (string.IsNullOrWhiteSpace(this.txArea10Top.Text))
                    {
                        this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea10End.BackColor = SystemColors.Window;
                        decimal result1;
                        // A lone '100' in the end box is judged here while the start stays tinted
                        // for being blank.
                        if (decimal.TryParse(this.txArea10End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea10End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // With '100' only in the start, this branch tints the end and leaves the start
                    // to the parses below.
                    if (string.IsNullOrWhiteSpace(this.txArea10End.Text))
                    {
                        this.txArea10Top.BackColor = SystemColors.Window;
                        this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea10Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea10Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Both row 10 boxes return to the window colour before the pair is judged.
                    this.txArea10Top.BackColor = SystemColors.Window;
                    this.txArea10End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea10Top.Text, this.txArea10End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        if (decimal.TryParse(this.txArea10Top.Text, out result1) && decimal.TryParse(this.txArea10End.Text, out result2))
                        {
                            // '100' against '100' is not greater, so the trace skips this tint.
                            if (result1 > result2)
                            {
                                this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            // The trace pair passes the order test, so this flag alone decides its
                            // colour.
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        if (DateTime.TryParseExact(this.txArea10Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea10End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            // Dates compare by value, so '2024/10/01' and '2024/10/01' also pass
                            // the order test.
                            if (result3 > result4)
                            {
                                this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        if (this.validator.BAllDecimalDGV)
                        {
                            // A mixed pair like '100' and 'max' with BAllDecimalDGV true tints
                            // only the end.
                            if (decimal.TryParse(this.txArea10Top.Text, out result1))
                            {
                                this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea10End.Text, out result2))
                            {
                                this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea10Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea10End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // No accepted kind: the trace pair ends fully tinted only when both flags
                        // are false.
                        this.txArea10Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea10End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 11's handler. Trace typing '2024/05/01' into the start with the end empty: after
        /// '2024' the start is a decimal, after '2024/' it is neither, and after the full text it
        /// is a date. The start's colour can therefore change from keystroke to keystroke.
        /// </summary>
        private void txArea11_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea11Top.Text, this.txArea11End.Text, 0))
            {
                case 1:
                    // While the start is still empty, the end holds the only value and this branch
                    // judges it.
                    if (string.IsNullOrWhiteSpace(this.txArea11Top.Text))
                    {
                        this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea11End.BackColor = SystemColors.Window;
                        decimal result1;
                        // An end of '2024' alone parses as a decimal, so a year typed without
                        // separators is treated as a number.
                        if (decimal.TryParse(this.txArea11End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea11End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // The typing trace runs in this branch, since the end stays empty while the
                    // start is typed.
                    if (string.IsNullOrWhiteSpace(this.txArea11End.Text))
                    {
                        this.txArea11Top.BackColor = SystemColors.Window;
                        this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        // After '2024' the start passes this parse and is plain only if
                        // BAllDecimalDGV is true.
                        if (decimal.TryParse(this.txArea11Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        // After '2024/05' the start fails both parses and is tinted below. After
                        // '2024/05/01' this date parse succeeds.
                        if (DateTime.TryParseExact(this.txArea11Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // A two-sided row 11 pair starts plain here before any check.
                    this.txArea11Top.BackColor = SystemColors.Window;
                    this.txArea11End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea11Top.Text, this.txArea11End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        if (decimal.TryParse(this.txArea11Top.Text, out result1) && decimal.TryParse(this.txArea11End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // Partial dates such as '2024/05' fail this exact parse, so half-typed
                        // dates are never compared.
                        if (DateTime.TryParseExact(this.txArea11Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea11End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // While a partial date sits opposite a number, the number side decides
                        // under this flag.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea11Top.Text, out result1))
                            {
                                this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea11End.Text, out result2))
                            {
                                this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea11Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea11End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Row 11 pairs accepted by neither flag end here with both boxes tinted.
                        this.txArea11Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea11End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 12's handler. Trace start '5', end '2024/01/01' with both flags true: the numeric
        /// pair test fails because the end is not a number, and the date pair test fails because
        /// '5' is not a date. The BAllDecimalDGV block runs first, finds the start numeric, and
        /// tints only the end. The date flag is never consulted.
        /// </summary>
        private void txArea12_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea12Top.Text, this.txArea12End.Text, 0))
            {
                case 1:
                    // Same blank test as the other rows, applied to row 12's start.
                    if (string.IsNullOrWhiteSpace(this.txArea12Top.Text))
                    {
                        this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea12End.BackColor = SystemColors.Window;
                        decimal result1;
                        // With both flags true, any numeric end is accepted here even when the
                        // other rows use dates.
                        if (decimal.TryParse(this.txArea12End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea12End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // Row 12 with only a start: the start's kind, number first, then date, decides
                    // its colour.
                    if (string.IsNullOrWhiteSpace(this.txArea12End.Text))
                    {
                        this.txArea12Top.BackColor = SystemColors.Window;
                        this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea12Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea12Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Row 12's pair is cleared of tints before the two-sided checks.
                    this.txArea12Top.BackColor = SystemColors.Window;
                    this.txArea12End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea12Top.Text, this.txArea12End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // '5' parses but '2024/01/01' does not, so the trace skips the numeric
                        // comparison.
                        if (decimal.TryParse(this.txArea12Top.Text, out result1) && decimal.TryParse(this.txArea12End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // '5' fails the exact date parse, so the trace skips the date comparison
                        // as well.
                        if (DateTime.TryParseExact(this.txArea12Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea12End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // True in the trace, so this block ends the method and the date block
                        // below is not reached.
                        if (this.validator.BAllDecimalDGV)
                        {
                            // '5' parses, so the trace tints txArea12End and stops.
                            if (decimal.TryParse(this.txArea12Top.Text, out result1))
                            {
                                this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea12End.Text, out result2))
                            {
                                this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Reached only when BAllDecimalDGV is false. In the trace it is bypassed.
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea12Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea12End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        this.txArea12Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea12End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 13's handler. Trace start '1,000', end '999' under a culture using ',' for grouping:
        /// decimal.TryParse reads the start as 1000, which is greater than 999, so both boxes are
        /// tinted.
        /// </summary>
        private void txArea13_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea13Top.Text, this.txArea13End.Text, 0))
            {
                case 1:
                    // A blank start tints row 13's start, and '1,000' as a lone end is then judged
                    // by BAllDecimalDGV.
                    if (string.IsNullOrWhiteSpace(this.txArea13Top.Text))
                    {
                        this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea13End.BackColor = SystemColors.Window;
                        decimal result1;
                        // Group separators are accepted by the default number style, so '1,000'
                        // counts as a number here.
                        if (decimal.TryParse(this.txArea13End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea13End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // With only a start of '1,000', the end is tinted and the start's numeric kind
                    // is checked below.
                    if (string.IsNullOrWhiteSpace(this.txArea13End.Text))
                    {
                        this.txArea13Top.BackColor = SystemColors.Window;
                        this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea13Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea13Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Reset for row 13. The trace pair is then compared as numbers.
                    this.txArea13Top.BackColor = SystemColors.Window;
                    this.txArea13End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea13Top.Text, this.txArea13End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        if (decimal.TryParse(this.txArea13Top.Text, out result1) && decimal.TryParse(this.txArea13End.Text, out result2))
                        {
                            // 1000 > 999, so the trace ends here with both boxes tinted regardless
                            // of the flags.
                            if (result1 > result2)
                            {
                                this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // Never reached for the trace pair, because both sides parsed as numbers
                        // above.
                        if (DateTime.TryParseExact(this.txArea13Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea13End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // A grouped number against a word is settled here when BAllDecimalDGV is
                        // true: the word side is tinted.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea13Top.Text, out result1))
                            {
                                this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea13End.Text, out result2))
                            {
                                this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // With dates as the accepted kind, a grouped number does not count as a
                        // correct side.
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea13Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea13End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Both flags false: row 13 ends with both boxes pale red.
                        this.txArea13Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea13End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 14's handler. Trace start empty, end '2024/06/30' with BAllDateDGV true: the start
        /// is tinted for being blank, the end fails the decimal parse, passes the date parse and
        /// stays plain.
        /// </summary>
        private void txArea14_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea14Top.Text, this.txArea14End.Text, 0))
            {
                case 1:
                    // In the trace the start is empty, so this branch runs and the end is the side
                    // examined.
                    if (string.IsNullOrWhiteSpace(this.txArea14Top.Text))
                    {
                        this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea14End.BackColor = SystemColors.Window;
                        decimal result1;
                        // '2024/06/30' fails here because of the slashes, sending the trace on to
                        // the date test.
                        if (decimal.TryParse(this.txArea14End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        // The trace end parses as a date, and with BAllDateDGV true no tint is
                        // added.
                        if (DateTime.TryParseExact(this.txArea14End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // The mirrored case, a date start with no end, is handled the same way with
                    // the tints swapped.
                    if (string.IsNullOrWhiteSpace(this.txArea14End.Text))
                    {
                        this.txArea14Top.BackColor = SystemColors.Window;
                        this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea14Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea14Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Row 14 boxes are reset here for two-sided pairs.
                    this.txArea14Top.BackColor = SystemColors.Window;
                    this.txArea14End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea14Top.Text, this.txArea14End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        if (decimal.TryParse(this.txArea14Top.Text, out result1) && decimal.TryParse(this.txArea14End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        // Two equal dates such as '2024/06/30' and '2024/06/30' pass this parse
                        // and the order test below.
                        if (DateTime.TryParseExact(this.txArea14Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea14End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            // Equal dates are not later than each other, so they are not tinted
                            // for order.
                            if (result3 > result4)
                            {
                                this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // With BAllDecimalDGV true, even a valid date pair is judged as mixed; a
                        // lone number side would be the only one left plain.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea14Top.Text, out result1))
                            {
                                this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea14End.Text, out result2))
                            {
                                this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea14Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea14End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // A row 14 pair accepted by neither flag ends tinted on both sides.
                        this.txArea14Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea14End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 15's handler. Trace start '2024/12/31', end '2024/01/01': both parse as dates and
        /// the start is later, so both boxes are tinted whatever BAllDateDGV says.
        /// </summary>
        private void txArea15_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea15Top.Text, this.txArea15End.Text, 0))
            {
                case 1:
                    // Row 15's blank-start case. The end is the value weighed.
                    if (string.IsNullOrWhiteSpace(this.txArea15Top.Text))
                    {
                        this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea15End.BackColor = SystemColors.Window;
                        decimal result1;
                        if (decimal.TryParse(this.txArea15End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        // A lone end date is accepted only while BAllDateDGV is true.
                        if (DateTime.TryParseExact(this.txArea15End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // A lone start of '2024/12/31' sends control here: the end is tinted and the
                    // start is judged as a date.
                    if (string.IsNullOrWhiteSpace(this.txArea15End.Text))
                    {
                        this.txArea15Top.BackColor = SystemColors.Window;
                        this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea15Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea15Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Both row 15 boxes go back to the window colour before the order test.
                    this.txArea15Top.BackColor = SystemColors.Window;
                    this.txArea15End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea15Top.Text, this.txArea15End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // The trace dates fail decimal.TryParse, so they skip the numeric
                        // comparison.
                        if (decimal.TryParse(this.txArea15Top.Text, out result1) && decimal.TryParse(this.txArea15End.Text, out result2))
                        {
                            if (result1 > result2)
                            {
                                this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        if (DateTime.TryParseExact(this.txArea15Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea15End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            // 2024/12/31 is later than 2024/01/01, so the trace is tinted here and
                            // the method ends.
                            if (result3 > result4)
                            {
                                this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            // Swapping the trace values passes the order test, leaving only this
                            // flag to decide.
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        if (this.validator.BAllDecimalDGV)
                        {
                            // A mixed pair under the numeric flag: a number start keeps its colour
                            // and the other side is tinted.
                            if (decimal.TryParse(this.txArea15Top.Text, out result1))
                            {
                                this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea15End.Text, out result2))
                            {
                                this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea15Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea15End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // Row 15 pairs of no accepted kind end with both boxes tinted.
                        this.txArea15Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea15End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Row 16's handler, for the last and lowest row. Trace start '0.5', end '0.50' under a
        /// culture with '.' as the decimal point: both parse to the same value, so the order test
        /// passes and BAllDecimalDGV alone decides.
        /// </summary>
        private void txArea16_TextChanged(object sender, EventArgs e)
        {
            string[] strArray = new string[1] { "yyyy/MM/dd" };
            switch (this.validator.validatePare(this.txArea16Top.Text, this.txArea16End.Text, 0))
            {
                case 1:
                    // Same blank-start rule as every row, applied to txArea16Top.
                    if (string.IsNullOrWhiteSpace(this.txArea16Top.Text))
                    {
                        this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea16End.BackColor = SystemColors.Window;
                        decimal result1;
                        // A lone end value here parses with the current culture, like every
                        // numeric test in this form.
                        if (decimal.TryParse(this.txArea16End.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea16End.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    // Row 16 with only a start: its end turns pale red and the start's kind is
                    // judged.
                    if (string.IsNullOrWhiteSpace(this.txArea16End.Text))
                    {
                        this.txArea16Top.BackColor = SystemColors.Window;
                        this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        decimal result1;
                        if (decimal.TryParse(this.txArea16Top.Text, out result1))
                        {
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result2;
                        if (DateTime.TryParseExact(this.txArea16Top.Text, strArray, null, DateTimeStyles.None, out result2))
                        {
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
                default:
                    // Last row's reset. Only the boxes of row 16 are touched, never another row's.
                    this.txArea16Top.BackColor = SystemColors.Window;
                    this.txArea16End.BackColor = SystemColors.Window;
                    if (this.validator.validatePare(this.txArea16Top.Text, this.txArea16End.Text, 0) == 2)
                    {
                        decimal result1;
                        decimal result2;
                        // '0.5' and '0.50' both parse. Decimal values keep their scale, but
                        // comparison uses the value alone.
                        if (decimal.TryParse(this.txArea16Top.Text, out result1) && decimal.TryParse(this.txArea16End.Text, out result2))
                        {
                            // 0.5 equals 0.50, so the trace is not tinted for order.
                            if (result1 > result2)
                            {
                                this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            // Decides the trace's final colour: plain when BAllDecimalDGV is true,
                            // both tinted when false.
                            if (!this.validator.BAllDecimalDGV)
                            {
                                this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        DateTime result3;
                        DateTime result4;
                        if (DateTime.TryParseExact(this.txArea16Top.Text, strArray, null, DateTimeStyles.None, out result3) && DateTime.TryParseExact(this.txArea16End.Text, strArray, null, DateTimeStyles.None, out result4))
                        {
                            if (result3 > result4)
                            {
                                this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (!this.validator.BAllDateDGV)
                            {
                                this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            break;
                        }
                        // Mixed row 16 pairs are settled here when numbers are accepted.
                        if (this.validator.BAllDecimalDGV)
                        {
                            if (decimal.TryParse(this.txArea16Top.Text, out result1))
                            {
                                this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (decimal.TryParse(this.txArea16End.Text, out result2))
                            {
                                this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        if (this.validator.BAllDateDGV)
                        {
                            if (DateTime.TryParseExact(this.txArea16Top.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            if (DateTime.TryParseExact(this.txArea16End.Text, strArray, null, DateTimeStyles.None, out result4))
                            {
                                this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                                break;
                            }
                            this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                            break;
                        }
                        // No accepted kind for row 16: both boxes are tinted.
                        this.txArea16Top.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        this.txArea16End.BackColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, 192, 192);
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Releases the components container when disposing and it is set, then lets Form release
        /// its controls, including every row control parented to panel1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Checked for null because the container is optional, and disposing a null field would
            // throw.
            if (disposing && this.components != null)
                this.components.Dispose();
            // Always called, even when not disposing, so Form can release its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control. Each row's two boxes send TextChanged to that row's
        /// handler, and each row's clear button sends Click to its own handler. Start boxes get tab
        /// indices 1, 3, … 31 and end boxes 2, 4, … 32. No radio button is checked here, so
        /// SetTextBoxValuesFromOptions, which the constructor runs afterwards, selects one in each
        /// group. SuspendLayout and ResumeLayout surround the setup so the form and panel lay out
        /// once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.txArea1Top = new System.Windows.Forms.TextBox();
            this.txArea1End = new System.Windows.Forms.TextBox();
            this.txNumLabel1 = new System.Windows.Forms.Label();
            this.txAreaLabel1 = new System.Windows.Forms.Label();
            this.btnClear1 = new System.Windows.Forms.Button();
            this.txArea2Top = new System.Windows.Forms.TextBox();
            this.txArea2End = new System.Windows.Forms.TextBox();
            this.txNumLabel2 = new System.Windows.Forms.Label();
            this.txAreaLabel2 = new System.Windows.Forms.Label();
            this.btnClear2 = new System.Windows.Forms.Button();
            this.txArea3Top = new System.Windows.Forms.TextBox();
            this.txArea3End = new System.Windows.Forms.TextBox();
            this.txNumLabel3 = new System.Windows.Forms.Label();
            this.txAreaLabel3 = new System.Windows.Forms.Label();
            this.btnClear3 = new System.Windows.Forms.Button();
            this.txArea4Top = new System.Windows.Forms.TextBox();
            this.txArea4End = new System.Windows.Forms.TextBox();
            this.txNumLabel4 = new System.Windows.Forms.Label();
            this.txAreaLabel4 = new System.Windows.Forms.Label();
            this.btnClear4 = new System.Windows.Forms.Button();
            this.txArea5Top = new System.Windows.Forms.TextBox();
            this.txArea5End = new System.Windows.Forms.TextBox();
            this.txNumLabel5 = new System.Windows.Forms.Label();
            this.txAreaLabel5 = new System.Windows.Forms.Label();
            this.btnClear5 = new System.Windows.Forms.Button();
            this.txArea6Top = new System.Windows.Forms.TextBox();
            this.txArea6End = new System.Windows.Forms.TextBox();
            this.txNumLabel6 = new System.Windows.Forms.Label();
            this.txAreaLabel6 = new System.Windows.Forms.Label();
            this.btnClear6 = new System.Windows.Forms.Button();
            this.txArea7Top = new System.Windows.Forms.TextBox();
            this.txArea7End = new System.Windows.Forms.TextBox();
            this.txNumLabel7 = new System.Windows.Forms.Label();
            this.txAreaLabel7 = new System.Windows.Forms.Label();
            this.btnClear7 = new System.Windows.Forms.Button();
            this.txArea8Top = new System.Windows.Forms.TextBox();
            this.txArea8End = new System.Windows.Forms.TextBox();
            this.txNumLabel8 = new System.Windows.Forms.Label();
            this.txAreaLabel8 = new System.Windows.Forms.Label();
            this.btnClear8 = new System.Windows.Forms.Button();
            this.txArea9Top = new System.Windows.Forms.TextBox();
            this.txArea9End = new System.Windows.Forms.TextBox();
            this.txNumLabel9 = new System.Windows.Forms.Label();
            this.txAreaLabel9 = new System.Windows.Forms.Label();
            this.btnClear9 = new System.Windows.Forms.Button();
            this.txArea10Top = new System.Windows.Forms.TextBox();
            this.txArea10End = new System.Windows.Forms.TextBox();
            this.txNumLabel10 = new System.Windows.Forms.Label();
            this.txAreaLabel10 = new System.Windows.Forms.Label();
            this.btnClear10 = new System.Windows.Forms.Button();
            this.txArea11Top = new System.Windows.Forms.TextBox();
            this.txArea11End = new System.Windows.Forms.TextBox();
            this.txNumLabel11 = new System.Windows.Forms.Label();
            this.txAreaLabel11 = new System.Windows.Forms.Label();
            this.btnClear11 = new System.Windows.Forms.Button();
            this.txArea12Top = new System.Windows.Forms.TextBox();
            this.txArea12End = new System.Windows.Forms.TextBox();
            this.txNumLabel12 = new System.Windows.Forms.Label();
            this.txAreaLabel12 = new System.Windows.Forms.Label();
            this.btnClear12 = new System.Windows.Forms.Button();
            this.txArea13Top = new System.Windows.Forms.TextBox();
            this.txArea13End = new System.Windows.Forms.TextBox();
            this.txNumLabel13 = new System.Windows.Forms.Label();
            this.txAreaLabel13 = new System.Windows.Forms.Label();
            this.btnClear13 = new System.Windows.Forms.Button();
            this.txArea14Top = new System.Windows.Forms.TextBox();
            this.txArea14End = new System.Windows.Forms.TextBox();
            this.txNumLabel14 = new System.Windows.Forms.Label();
            this.txAreaLabel14 = new System.Windows.Forms.Label();
            this.btnClear14 = new System.Windows.Forms.Button();
            this.txArea15Top = new System.Windows.Forms.TextBox();
            this.txArea15End = new System.Windows.Forms.TextBox();
            this.txNumLabel15 = new System.Windows.Forms.Label();
            this.txAreaLabel15 = new System.Windows.Forms.Label();
            this.btnClear15 = new System.Windows.Forms.Button();
            this.txArea16Top = new System.Windows.Forms.TextBox();
            this.txArea16End = new System.Windows.Forms.TextBox();
            this.txNumLabel16 = new System.Windows.Forms.Label();
            this.txAreaLabel16 = new System.Windows.Forms.Label();
            this.btnClear16 = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.LabTitle1 = new System.Windows.Forms.Label();
            this.LabMessage1 = new System.Windows.Forms.Label();
            this.LabMessage2 = new System.Windows.Forms.Label();
            this.rbFrom0 = new System.Windows.Forms.RadioButton();
            this.rbFrom1 = new System.Windows.Forms.RadioButton();
            this.gbFrom = new System.Windows.Forms.GroupBox();
            this.rbTo0 = new System.Windows.Forms.RadioButton();
            this.rbTo1 = new System.Windows.Forms.RadioButton();
            this.gbTo = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txArea1Top
            // 
            this.txArea1Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea1Top.Location = new System.Drawing.Point(85, 30);
            this.txArea1Top.Name = "txArea1Top";
            this.txArea1Top.Size = new System.Drawing.Size(150, 38);
            this.txArea1Top.TabIndex = 1;
            this.txArea1Top.TextChanged += new System.EventHandler(this.txArea1_TextChanged);
            // 
            // txArea1End
            // 
            this.txArea1End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea1End.Location = new System.Drawing.Point(285, 30);
            this.txArea1End.Name = "txArea1End";
            this.txArea1End.Size = new System.Drawing.Size(150, 38);
            this.txArea1End.TabIndex = 2;
            this.txArea1End.TextChanged += new System.EventHandler(this.txArea1_TextChanged);
            // 
            // txNumLabel1
            // 
            this.txNumLabel1.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel1.Location = new System.Drawing.Point(30, 30);
            this.txNumLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel1.Name = "txNumLabel1";
            this.txNumLabel1.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel1.TabIndex = 0;
            this.txNumLabel1.Text = "1.";
            this.txNumLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel1
            // 
            this.txAreaLabel1.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel1.Location = new System.Drawing.Point(240, 30);
            this.txAreaLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel1.Name = "txAreaLabel1";
            this.txAreaLabel1.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel1.TabIndex = 1;
            this.txAreaLabel1.Text = "～";
            this.txAreaLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear1
            // 
            this.btnClear1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear1.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear1.Location = new System.Drawing.Point(460, 35);
            this.btnClear1.Name = "btnClear1";
            this.btnClear1.Size = new System.Drawing.Size(85, 30);
            this.btnClear1.TabIndex = 101;
            this.btnClear1.Text = "クリア";
            this.btnClear1.UseVisualStyleBackColor = false;
            this.btnClear1.Click += new System.EventHandler(this.btnClear1_Click);
            // 
            // txArea2Top
            // 
            this.txArea2Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea2Top.Location = new System.Drawing.Point(85, 80);
            this.txArea2Top.Name = "txArea2Top";
            this.txArea2Top.Size = new System.Drawing.Size(150, 38);
            this.txArea2Top.TabIndex = 3;
            this.txArea2Top.TextChanged += new System.EventHandler(this.txArea2_TextChanged);
            // 
            // txArea2End
            // 
            this.txArea2End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea2End.Location = new System.Drawing.Point(285, 80);
            this.txArea2End.Name = "txArea2End";
            this.txArea2End.Size = new System.Drawing.Size(150, 38);
            this.txArea2End.TabIndex = 4;
            this.txArea2End.TextChanged += new System.EventHandler(this.txArea2_TextChanged);
            // 
            // txNumLabel2
            // 
            this.txNumLabel2.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel2.Location = new System.Drawing.Point(30, 80);
            this.txNumLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel2.Name = "txNumLabel2";
            this.txNumLabel2.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel2.TabIndex = 102;
            this.txNumLabel2.Text = "2.";
            this.txNumLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel2
            // 
            this.txAreaLabel2.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel2.Location = new System.Drawing.Point(240, 80);
            this.txAreaLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel2.Name = "txAreaLabel2";
            this.txAreaLabel2.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel2.TabIndex = 103;
            this.txAreaLabel2.Text = "～";
            this.txAreaLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear2
            // 
            this.btnClear2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear2.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear2.Location = new System.Drawing.Point(460, 85);
            this.btnClear2.Name = "btnClear2";
            this.btnClear2.Size = new System.Drawing.Size(85, 30);
            this.btnClear2.TabIndex = 101;
            this.btnClear2.Text = "クリア";
            this.btnClear2.UseVisualStyleBackColor = false;
            this.btnClear2.Click += new System.EventHandler(this.btnClear2_Click);
            // 
            // txArea3Top
            // 
            this.txArea3Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea3Top.Location = new System.Drawing.Point(85, 130);
            this.txArea3Top.Name = "txArea3Top";
            this.txArea3Top.Size = new System.Drawing.Size(150, 38);
            this.txArea3Top.TabIndex = 5;
            this.txArea3Top.TextChanged += new System.EventHandler(this.txArea3_TextChanged);
            // 
            // txArea3End
            // 
            this.txArea3End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea3End.Location = new System.Drawing.Point(285, 130);
            this.txArea3End.Name = "txArea3End";
            this.txArea3End.Size = new System.Drawing.Size(150, 38);
            this.txArea3End.TabIndex = 6;
            this.txArea3End.TextChanged += new System.EventHandler(this.txArea3_TextChanged);
            // 
            // txNumLabel3
            // 
            this.txNumLabel3.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel3.Location = new System.Drawing.Point(30, 130);
            this.txNumLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel3.Name = "txNumLabel3";
            this.txNumLabel3.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel3.TabIndex = 104;
            this.txNumLabel3.Text = "3.";
            this.txNumLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel3
            // 
            this.txAreaLabel3.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel3.Location = new System.Drawing.Point(240, 130);
            this.txAreaLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel3.Name = "txAreaLabel3";
            this.txAreaLabel3.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel3.TabIndex = 105;
            this.txAreaLabel3.Text = "～";
            this.txAreaLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear3
            // 
            this.btnClear3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear3.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear3.Location = new System.Drawing.Point(460, 135);
            this.btnClear3.Name = "btnClear3";
            this.btnClear3.Size = new System.Drawing.Size(85, 30);
            this.btnClear3.TabIndex = 101;
            this.btnClear3.Text = "クリア";
            this.btnClear3.UseVisualStyleBackColor = false;
            this.btnClear3.Click += new System.EventHandler(this.btnClear3_Click);
            // 
            // txArea4Top
            // 
            this.txArea4Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea4Top.Location = new System.Drawing.Point(85, 180);
            this.txArea4Top.Name = "txArea4Top";
            this.txArea4Top.Size = new System.Drawing.Size(150, 38);
            this.txArea4Top.TabIndex = 7;
            this.txArea4Top.TextChanged += new System.EventHandler(this.txArea4_TextChanged);
            // 
            // txArea4End
            // 
            this.txArea4End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea4End.Location = new System.Drawing.Point(285, 180);
            this.txArea4End.Name = "txArea4End";
            this.txArea4End.Size = new System.Drawing.Size(150, 38);
            this.txArea4End.TabIndex = 8;
            this.txArea4End.TextChanged += new System.EventHandler(this.txArea4_TextChanged);
            // 
            // txNumLabel4
            // 
            this.txNumLabel4.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel4.Location = new System.Drawing.Point(30, 180);
            this.txNumLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel4.Name = "txNumLabel4";
            this.txNumLabel4.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel4.TabIndex = 106;
            this.txNumLabel4.Text = "4.";
            this.txNumLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel4
            // 
            this.txAreaLabel4.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel4.Location = new System.Drawing.Point(240, 180);
            this.txAreaLabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel4.Name = "txAreaLabel4";
            this.txAreaLabel4.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel4.TabIndex = 107;
            this.txAreaLabel4.Text = "～";
            this.txAreaLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear4
            // 
            this.btnClear4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear4.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear4.Location = new System.Drawing.Point(460, 185);
            this.btnClear4.Name = "btnClear4";
            this.btnClear4.Size = new System.Drawing.Size(85, 30);
            this.btnClear4.TabIndex = 101;
            this.btnClear4.Text = "クリア";
            this.btnClear4.UseVisualStyleBackColor = false;
            this.btnClear4.Click += new System.EventHandler(this.btnClear4_Click);
            // 
            // txArea5Top
            // 
            this.txArea5Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea5Top.Location = new System.Drawing.Point(85, 230);
            this.txArea5Top.Name = "txArea5Top";
            this.txArea5Top.Size = new System.Drawing.Size(150, 38);
            this.txArea5Top.TabIndex = 9;
            this.txArea5Top.TextChanged += new System.EventHandler(this.txArea5_TextChanged);
            // 
            // txArea5End
            // 
            this.txArea5End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea5End.Location = new System.Drawing.Point(285, 230);
            this.txArea5End.Name = "txArea5End";
            this.txArea5End.Size = new System.Drawing.Size(150, 38);
            this.txArea5End.TabIndex = 10;
            this.txArea5End.TextChanged += new System.EventHandler(this.txArea5_TextChanged);
            // 
            // txNumLabel5
            // 
            this.txNumLabel5.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel5.Location = new System.Drawing.Point(30, 230);
            this.txNumLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel5.Name = "txNumLabel5";
            this.txNumLabel5.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel5.TabIndex = 108;
            this.txNumLabel5.Text = "5.";
            this.txNumLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel5
            // 
            this.txAreaLabel5.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel5.Location = new System.Drawing.Point(240, 230);
            this.txAreaLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel5.Name = "txAreaLabel5";
            this.txAreaLabel5.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel5.TabIndex = 109;
            this.txAreaLabel5.Text = "～";
            this.txAreaLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear5
            // 
            this.btnClear5.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear5.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear5.Location = new System.Drawing.Point(460, 235);
            this.btnClear5.Name = "btnClear5";
            this.btnClear5.Size = new System.Drawing.Size(85, 30);
            this.btnClear5.TabIndex = 101;
            this.btnClear5.Text = "クリア";
            this.btnClear5.UseVisualStyleBackColor = false;
            this.btnClear5.Click += new System.EventHandler(this.btnClear5_Click);
            // 
            // txArea6Top
            // 
            this.txArea6Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea6Top.Location = new System.Drawing.Point(85, 280);
            this.txArea6Top.Name = "txArea6Top";
            this.txArea6Top.Size = new System.Drawing.Size(150, 38);
            this.txArea6Top.TabIndex = 11;
            this.txArea6Top.TextChanged += new System.EventHandler(this.txArea6_TextChanged);
            // 
            // txArea6End
            // 
            this.txArea6End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea6End.Location = new System.Drawing.Point(285, 280);
            this.txArea6End.Name = "txArea6End";
            this.txArea6End.Size = new System.Drawing.Size(150, 38);
            this.txArea6End.TabIndex = 12;
            this.txArea6End.TextChanged += new System.EventHandler(this.txArea6_TextChanged);
            // 
            // txNumLabel6
            // 
            this.txNumLabel6.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel6.Location = new System.Drawing.Point(30, 280);
            this.txNumLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel6.Name = "txNumLabel6";
            this.txNumLabel6.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel6.TabIndex = 110;
            this.txNumLabel6.Text = "6.";
            this.txNumLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel6
            // 
            this.txAreaLabel6.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel6.Location = new System.Drawing.Point(240, 280);
            this.txAreaLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel6.Name = "txAreaLabel6";
            this.txAreaLabel6.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel6.TabIndex = 111;
            this.txAreaLabel6.Text = "～";
            this.txAreaLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear6
            // 
            this.btnClear6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear6.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear6.Location = new System.Drawing.Point(460, 285);
            this.btnClear6.Name = "btnClear6";
            this.btnClear6.Size = new System.Drawing.Size(85, 30);
            this.btnClear6.TabIndex = 101;
            this.btnClear6.Text = "クリア";
            this.btnClear6.UseVisualStyleBackColor = false;
            this.btnClear6.Click += new System.EventHandler(this.btnClear6_Click);
            // 
            // txArea7Top
            // 
            this.txArea7Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea7Top.Location = new System.Drawing.Point(85, 330);
            this.txArea7Top.Name = "txArea7Top";
            this.txArea7Top.Size = new System.Drawing.Size(150, 38);
            this.txArea7Top.TabIndex = 13;
            this.txArea7Top.TextChanged += new System.EventHandler(this.txArea7_TextChanged);
            // 
            // txArea7End
            // 
            this.txArea7End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea7End.Location = new System.Drawing.Point(285, 330);
            this.txArea7End.Name = "txArea7End";
            this.txArea7End.Size = new System.Drawing.Size(150, 38);
            this.txArea7End.TabIndex = 14;
            this.txArea7End.TextChanged += new System.EventHandler(this.txArea7_TextChanged);
            // 
            // txNumLabel7
            // 
            this.txNumLabel7.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel7.Location = new System.Drawing.Point(30, 330);
            this.txNumLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel7.Name = "txNumLabel7";
            this.txNumLabel7.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel7.TabIndex = 112;
            this.txNumLabel7.Text = "7.";
            this.txNumLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel7
            // 
            this.txAreaLabel7.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel7.Location = new System.Drawing.Point(240, 330);
            this.txAreaLabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel7.Name = "txAreaLabel7";
            this.txAreaLabel7.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel7.TabIndex = 113;
            this.txAreaLabel7.Text = "～";
            this.txAreaLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear7
            // 
            this.btnClear7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear7.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear7.Location = new System.Drawing.Point(460, 335);
            this.btnClear7.Name = "btnClear7";
            this.btnClear7.Size = new System.Drawing.Size(85, 30);
            this.btnClear7.TabIndex = 101;
            this.btnClear7.Text = "クリア";
            this.btnClear7.UseVisualStyleBackColor = false;
            this.btnClear7.Click += new System.EventHandler(this.btnClear7_Click);
            // 
            // txArea8Top
            // 
            this.txArea8Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea8Top.Location = new System.Drawing.Point(85, 380);
            this.txArea8Top.Name = "txArea8Top";
            this.txArea8Top.Size = new System.Drawing.Size(150, 38);
            this.txArea8Top.TabIndex = 15;
            this.txArea8Top.TextChanged += new System.EventHandler(this.txArea8_TextChanged);
            // 
            // txArea8End
            // 
            this.txArea8End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea8End.Location = new System.Drawing.Point(285, 380);
            this.txArea8End.Name = "txArea8End";
            this.txArea8End.Size = new System.Drawing.Size(150, 38);
            this.txArea8End.TabIndex = 16;
            this.txArea8End.TextChanged += new System.EventHandler(this.txArea8_TextChanged);
            // 
            // txNumLabel8
            // 
            this.txNumLabel8.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel8.Location = new System.Drawing.Point(30, 380);
            this.txNumLabel8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel8.Name = "txNumLabel8";
            this.txNumLabel8.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel8.TabIndex = 114;
            this.txNumLabel8.Text = "8.";
            this.txNumLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel8
            // 
            this.txAreaLabel8.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel8.Location = new System.Drawing.Point(240, 380);
            this.txAreaLabel8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel8.Name = "txAreaLabel8";
            this.txAreaLabel8.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel8.TabIndex = 115;
            this.txAreaLabel8.Text = "～";
            this.txAreaLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear8
            // 
            this.btnClear8.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear8.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear8.Location = new System.Drawing.Point(460, 385);
            this.btnClear8.Name = "btnClear8";
            this.btnClear8.Size = new System.Drawing.Size(85, 30);
            this.btnClear8.TabIndex = 101;
            this.btnClear8.Text = "クリア";
            this.btnClear8.UseVisualStyleBackColor = false;
            this.btnClear8.Click += new System.EventHandler(this.btnClear8_Click);
            // 
            // txArea9Top
            // 
            this.txArea9Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea9Top.Location = new System.Drawing.Point(85, 430);
            this.txArea9Top.Name = "txArea9Top";
            this.txArea9Top.Size = new System.Drawing.Size(150, 38);
            this.txArea9Top.TabIndex = 17;
            this.txArea9Top.TextChanged += new System.EventHandler(this.txArea9_TextChanged);
            // 
            // txArea9End
            // 
            this.txArea9End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea9End.Location = new System.Drawing.Point(285, 430);
            this.txArea9End.Name = "txArea9End";
            this.txArea9End.Size = new System.Drawing.Size(150, 38);
            this.txArea9End.TabIndex = 18;
            this.txArea9End.TextChanged += new System.EventHandler(this.txArea9_TextChanged);
            // 
            // txNumLabel9
            // 
            this.txNumLabel9.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel9.Location = new System.Drawing.Point(30, 430);
            this.txNumLabel9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel9.Name = "txNumLabel9";
            this.txNumLabel9.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel9.TabIndex = 116;
            this.txNumLabel9.Text = "9.";
            this.txNumLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel9
            // 
            this.txAreaLabel9.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel9.Location = new System.Drawing.Point(240, 430);
            this.txAreaLabel9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel9.Name = "txAreaLabel9";
            this.txAreaLabel9.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel9.TabIndex = 117;
            this.txAreaLabel9.Text = "～";
            this.txAreaLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear9
            // 
            this.btnClear9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear9.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear9.Location = new System.Drawing.Point(460, 435);
            this.btnClear9.Name = "btnClear9";
            this.btnClear9.Size = new System.Drawing.Size(85, 30);
            this.btnClear9.TabIndex = 101;
            this.btnClear9.Text = "クリア";
            this.btnClear9.UseVisualStyleBackColor = false;
            this.btnClear9.Click += new System.EventHandler(this.btnClear9_Click);
            // 
            // txArea10Top
            // 
            this.txArea10Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea10Top.Location = new System.Drawing.Point(85, 480);
            this.txArea10Top.Name = "txArea10Top";
            this.txArea10Top.Size = new System.Drawing.Size(150, 38);
            this.txArea10Top.TabIndex = 19;
            this.txArea10Top.TextChanged += new System.EventHandler(this.txArea10_TextChanged);
            // 
            // txArea10End
            // 
            this.txArea10End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea10End.Location = new System.Drawing.Point(285, 480);
            this.txArea10End.Name = "txArea10End";
            this.txArea10End.Size = new System.Drawing.Size(150, 38);
            this.txArea10End.TabIndex = 20;
            this.txArea10End.TextChanged += new System.EventHandler(this.txArea10_TextChanged);
            // 
            // txNumLabel10
            // 
            this.txNumLabel10.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel10.Location = new System.Drawing.Point(20, 480);
            this.txNumLabel10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel10.Name = "txNumLabel10";
            this.txNumLabel10.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel10.TabIndex = 118;
            this.txNumLabel10.Text = "10.";
            this.txNumLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel10
            // 
            this.txAreaLabel10.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel10.Location = new System.Drawing.Point(240, 480);
            this.txAreaLabel10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel10.Name = "txAreaLabel10";
            this.txAreaLabel10.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel10.TabIndex = 119;
            this.txAreaLabel10.Text = "～";
            this.txAreaLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear10
            // 
            this.btnClear10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear10.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear10.Location = new System.Drawing.Point(460, 485);
            this.btnClear10.Name = "btnClear10";
            this.btnClear10.Size = new System.Drawing.Size(85, 30);
            this.btnClear10.TabIndex = 101;
            this.btnClear10.Text = "クリア";
            this.btnClear10.UseVisualStyleBackColor = false;
            this.btnClear10.Click += new System.EventHandler(this.btnClear10_Click);
            // 
            // txArea11Top
            // 
            this.txArea11Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea11Top.Location = new System.Drawing.Point(85, 530);
            this.txArea11Top.Name = "txArea11Top";
            this.txArea11Top.Size = new System.Drawing.Size(150, 38);
            this.txArea11Top.TabIndex = 21;
            this.txArea11Top.TextChanged += new System.EventHandler(this.txArea11_TextChanged);
            // 
            // txArea11End
            // 
            this.txArea11End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea11End.Location = new System.Drawing.Point(285, 530);
            this.txArea11End.Name = "txArea11End";
            this.txArea11End.Size = new System.Drawing.Size(150, 38);
            this.txArea11End.TabIndex = 22;
            this.txArea11End.TextChanged += new System.EventHandler(this.txArea11_TextChanged);
            // 
            // txNumLabel11
            // 
            this.txNumLabel11.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel11.Location = new System.Drawing.Point(20, 530);
            this.txNumLabel11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel11.Name = "txNumLabel11";
            this.txNumLabel11.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel11.TabIndex = 120;
            this.txNumLabel11.Text = "11.";
            this.txNumLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel11
            // 
            this.txAreaLabel11.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel11.Location = new System.Drawing.Point(240, 530);
            this.txAreaLabel11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel11.Name = "txAreaLabel11";
            this.txAreaLabel11.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel11.TabIndex = 121;
            this.txAreaLabel11.Text = "～";
            this.txAreaLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear11
            // 
            this.btnClear11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear11.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear11.Location = new System.Drawing.Point(460, 535);
            this.btnClear11.Name = "btnClear11";
            this.btnClear11.Size = new System.Drawing.Size(85, 30);
            this.btnClear11.TabIndex = 101;
            this.btnClear11.Text = "クリア";
            this.btnClear11.UseVisualStyleBackColor = false;
            this.btnClear11.Click += new System.EventHandler(this.btnClear11_Click);
            // 
            // txArea12Top
            // 
            this.txArea12Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea12Top.Location = new System.Drawing.Point(85, 580);
            this.txArea12Top.Name = "txArea12Top";
            this.txArea12Top.Size = new System.Drawing.Size(150, 38);
            this.txArea12Top.TabIndex = 23;
            this.txArea12Top.TextChanged += new System.EventHandler(this.txArea12_TextChanged);
            // 
            // txArea12End
            // 
            this.txArea12End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea12End.Location = new System.Drawing.Point(285, 580);
            this.txArea12End.Name = "txArea12End";
            this.txArea12End.Size = new System.Drawing.Size(150, 38);
            this.txArea12End.TabIndex = 24;
            this.txArea12End.TextChanged += new System.EventHandler(this.txArea12_TextChanged);
            // 
            // txNumLabel12
            // 
            this.txNumLabel12.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel12.Location = new System.Drawing.Point(20, 580);
            this.txNumLabel12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel12.Name = "txNumLabel12";
            this.txNumLabel12.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel12.TabIndex = 122;
            this.txNumLabel12.Text = "12.";
            this.txNumLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel12
            // 
            this.txAreaLabel12.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel12.Location = new System.Drawing.Point(240, 580);
            this.txAreaLabel12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel12.Name = "txAreaLabel12";
            this.txAreaLabel12.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel12.TabIndex = 123;
            this.txAreaLabel12.Text = "～";
            this.txAreaLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear12
            // 
            this.btnClear12.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear12.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear12.Location = new System.Drawing.Point(460, 585);
            this.btnClear12.Name = "btnClear12";
            this.btnClear12.Size = new System.Drawing.Size(85, 30);
            this.btnClear12.TabIndex = 101;
            this.btnClear12.Text = "クリア";
            this.btnClear12.UseVisualStyleBackColor = false;
            this.btnClear12.Click += new System.EventHandler(this.btnClear12_Click);
            // 
            // txArea13Top
            // 
            this.txArea13Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea13Top.Location = new System.Drawing.Point(85, 630);
            this.txArea13Top.Name = "txArea13Top";
            this.txArea13Top.Size = new System.Drawing.Size(150, 38);
            this.txArea13Top.TabIndex = 25;
            this.txArea13Top.TextChanged += new System.EventHandler(this.txArea13_TextChanged);
            // 
            // txArea13End
            // 
            this.txArea13End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea13End.Location = new System.Drawing.Point(285, 630);
            this.txArea13End.Name = "txArea13End";
            this.txArea13End.Size = new System.Drawing.Size(150, 38);
            this.txArea13End.TabIndex = 26;
            this.txArea13End.TextChanged += new System.EventHandler(this.txArea13_TextChanged);
            // 
            // txNumLabel13
            // 
            this.txNumLabel13.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel13.Location = new System.Drawing.Point(20, 630);
            this.txNumLabel13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel13.Name = "txNumLabel13";
            this.txNumLabel13.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel13.TabIndex = 124;
            this.txNumLabel13.Text = "13.";
            this.txNumLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel13
            // 
            this.txAreaLabel13.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel13.Location = new System.Drawing.Point(240, 630);
            this.txAreaLabel13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel13.Name = "txAreaLabel13";
            this.txAreaLabel13.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel13.TabIndex = 125;
            this.txAreaLabel13.Text = "～";
            this.txAreaLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear13
            // 
            this.btnClear13.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear13.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear13.Location = new System.Drawing.Point(460, 635);
            this.btnClear13.Name = "btnClear13";
            this.btnClear13.Size = new System.Drawing.Size(85, 30);
            this.btnClear13.TabIndex = 101;
            this.btnClear13.Text = "クリア";
            this.btnClear13.UseVisualStyleBackColor = false;
            this.btnClear13.Click += new System.EventHandler(this.btnClear13_Click);
            // 
            // txArea14Top
            // 
            this.txArea14Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea14Top.Location = new System.Drawing.Point(85, 680);
            this.txArea14Top.Name = "txArea14Top";
            this.txArea14Top.Size = new System.Drawing.Size(150, 38);
            this.txArea14Top.TabIndex = 27;
            this.txArea14Top.TextChanged += new System.EventHandler(this.txArea14_TextChanged);
            // 
            // txArea14End
            // 
            this.txArea14End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea14End.Location = new System.Drawing.Point(285, 680);
            this.txArea14End.Name = "txArea14End";
            this.txArea14End.Size = new System.Drawing.Size(150, 38);
            this.txArea14End.TabIndex = 28;
            this.txArea14End.TextChanged += new System.EventHandler(this.txArea14_TextChanged);
            // 
            // txNumLabel14
            // 
            this.txNumLabel14.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel14.Location = new System.Drawing.Point(20, 680);
            this.txNumLabel14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel14.Name = "txNumLabel14";
            this.txNumLabel14.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel14.TabIndex = 126;
            this.txNumLabel14.Text = "14.";
            this.txNumLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel14
            // 
            this.txAreaLabel14.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel14.Location = new System.Drawing.Point(240, 680);
            this.txAreaLabel14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel14.Name = "txAreaLabel14";
            this.txAreaLabel14.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel14.TabIndex = 127;
            this.txAreaLabel14.Text = "～";
            this.txAreaLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear14
            // 
            this.btnClear14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear14.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear14.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear14.Location = new System.Drawing.Point(460, 685);
            this.btnClear14.Name = "btnClear14";
            this.btnClear14.Size = new System.Drawing.Size(85, 30);
            this.btnClear14.TabIndex = 101;
            this.btnClear14.Text = "クリア";
            this.btnClear14.UseVisualStyleBackColor = false;
            this.btnClear14.Click += new System.EventHandler(this.btnClear14_Click);
            // 
            // txArea15Top
            // 
            this.txArea15Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea15Top.Location = new System.Drawing.Point(85, 730);
            this.txArea15Top.Name = "txArea15Top";
            this.txArea15Top.Size = new System.Drawing.Size(150, 38);
            this.txArea15Top.TabIndex = 29;
            this.txArea15Top.TextChanged += new System.EventHandler(this.txArea15_TextChanged);
            // 
            // txArea15End
            // 
            this.txArea15End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea15End.Location = new System.Drawing.Point(285, 730);
            this.txArea15End.Name = "txArea15End";
            this.txArea15End.Size = new System.Drawing.Size(150, 38);
            this.txArea15End.TabIndex = 30;
            this.txArea15End.TextChanged += new System.EventHandler(this.txArea15_TextChanged);
            // 
            // txNumLabel15
            // 
            this.txNumLabel15.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel15.Location = new System.Drawing.Point(20, 730);
            this.txNumLabel15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel15.Name = "txNumLabel15";
            this.txNumLabel15.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel15.TabIndex = 128;
            this.txNumLabel15.Text = "15.";
            this.txNumLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel15
            // 
            this.txAreaLabel15.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel15.Location = new System.Drawing.Point(240, 730);
            this.txAreaLabel15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel15.Name = "txAreaLabel15";
            this.txAreaLabel15.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel15.TabIndex = 129;
            this.txAreaLabel15.Text = "～";
            this.txAreaLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear15
            // 
            this.btnClear15.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear15.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear15.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear15.Location = new System.Drawing.Point(460, 735);
            this.btnClear15.Name = "btnClear15";
            this.btnClear15.Size = new System.Drawing.Size(85, 30);
            this.btnClear15.TabIndex = 101;
            this.btnClear15.Text = "クリア";
            this.btnClear15.UseVisualStyleBackColor = false;
            this.btnClear15.Click += new System.EventHandler(this.btnClear15_Click);
            // 
            // txArea16Top
            // 
            this.txArea16Top.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea16Top.Location = new System.Drawing.Point(85, 780);
            this.txArea16Top.Name = "txArea16Top";
            this.txArea16Top.Size = new System.Drawing.Size(150, 38);
            this.txArea16Top.TabIndex = 31;
            this.txArea16Top.TextChanged += new System.EventHandler(this.txArea16_TextChanged);
            // 
            // txArea16End
            // 
            this.txArea16End.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txArea16End.Location = new System.Drawing.Point(285, 780);
            this.txArea16End.Name = "txArea16End";
            this.txArea16End.Size = new System.Drawing.Size(150, 38);
            this.txArea16End.TabIndex = 32;
            this.txArea16End.TextChanged += new System.EventHandler(this.txArea16_TextChanged);
            // 
            // txNumLabel16
            // 
            this.txNumLabel16.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txNumLabel16.Location = new System.Drawing.Point(20, 780);
            this.txNumLabel16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txNumLabel16.Name = "txNumLabel16";
            this.txNumLabel16.Size = new System.Drawing.Size(60, 39);
            this.txNumLabel16.TabIndex = 130;
            this.txNumLabel16.Text = "16.";
            this.txNumLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txAreaLabel16
            // 
            this.txAreaLabel16.Font = new System.Drawing.Font("游ゴシック", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txAreaLabel16.Location = new System.Drawing.Point(240, 780);
            this.txAreaLabel16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txAreaLabel16.Name = "txAreaLabel16";
            this.txAreaLabel16.Size = new System.Drawing.Size(40, 39);
            this.txAreaLabel16.TabIndex = 131;
            this.txAreaLabel16.Text = "～";
            this.txAreaLabel16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClear16
            // 
            this.btnClear16.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear16.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear16.Font = new System.Drawing.Font("游ゴシック", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear16.Location = new System.Drawing.Point(460, 785);
            this.btnClear16.Name = "btnClear16";
            this.btnClear16.Size = new System.Drawing.Size(85, 30);
            this.btnClear16.TabIndex = 101;
            this.btnClear16.Text = "クリア";
            this.btnClear16.UseVisualStyleBackColor = false;
            this.btnClear16.Click += new System.EventHandler(this.btnClear16_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(66, 620);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 45);
            this.btnOK.TabIndex = 101;
            this.btnOK.Text = "確 定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(187, 620);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 45);
            this.btnCancel.TabIndex = 102;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClear.Location = new System.Drawing.Point(430, 620);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(120, 45);
            this.btnClear.TabIndex = 103;
            this.btnClear.Text = "クリア";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // rbFrom0
            // 
            this.rbFrom0.AutoSize = false;
            this.rbFrom0.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbFrom0.Location = new System.Drawing.Point(10, 15);
            this.rbFrom0.Name = "rbFrom0";
            this.rbFrom0.Size = new System.Drawing.Size(80, 25);
            this.rbFrom0.Text = "以上";
            this.rbFrom0.UseVisualStyleBackColor = true;
            // 
            // rbFrom1
            // 
            this.rbFrom1.AutoSize = false;
            this.rbFrom1.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbFrom1.Location = new System.Drawing.Point(100, 15);
            this.rbFrom1.Name = "rbFrom1";
            this.rbFrom1.Size = new System.Drawing.Size(130, 25);
            this.rbFrom1.Text = "より大きい";
            this.rbFrom1.UseVisualStyleBackColor = true;
            // 
            // gbFrom
            // 
            this.gbFrom.Controls.Add(this.rbFrom0);
            this.gbFrom.Controls.Add(this.rbFrom1);
            this.gbFrom.Location = new System.Drawing.Point(180, 5);
            this.gbFrom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbFrom.Name = "gbFrom";
            this.gbFrom.Size = new System.Drawing.Size(220, 50);
            this.gbFrom.TabStop = false;
            this.gbFrom.Enabled = true;
            // 
            // rbTo0
            // 
            this.rbTo0.AutoSize = false;
            this.rbTo0.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbTo0.Location = new System.Drawing.Point(10, 15);
            this.rbTo0.Name = "rbTo0";
            this.rbTo0.Size = new System.Drawing.Size(80, 25);
            this.rbTo0.Text = "以下";
            this.rbTo0.UseVisualStyleBackColor = true;
            // 
            // rbTo1
            // 
            this.rbTo1.AutoSize = false;
            this.rbTo1.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rbTo1.Location = new System.Drawing.Point(100, 15);
            this.rbTo1.Name = "rbTo1";
            this.rbTo1.Size = new System.Drawing.Size(130, 25);
            this.rbTo1.Text = "より小さい";
            this.rbTo1.UseVisualStyleBackColor = true;
            // 
            // gbTo
            // 
            this.gbTo.Controls.Add(this.rbTo0);
            this.gbTo.Controls.Add(this.rbTo1);
            this.gbTo.Location = new System.Drawing.Point(410, 5);
            this.gbTo.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbTo.Name = "gbTo";
            this.gbTo.Size = new System.Drawing.Size(220, 50);
            this.gbTo.TabStop = false;
            this.gbTo.Enabled = true;
            // 
            // LabTitle1
            // 
            this.LabTitle1.Font = new System.Drawing.Font("游ゴシック", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabTitle1.Location = new System.Drawing.Point(20, 10);
            this.LabTitle1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabTitle1.Name = "LabTitle1";
            this.LabTitle1.Size = new System.Drawing.Size(150, 40);
            this.LabTitle1.TabIndex = 104;
            this.LabTitle1.Text = "範囲指定";
            this.LabTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabMessage1
            // 
            this.LabMessage1.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabMessage1.Location = new System.Drawing.Point(50, 510);
            this.LabMessage1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabMessage1.Name = "LabMessage1";
            this.LabMessage1.Size = new System.Drawing.Size(600, 60);
            this.LabMessage1.TabIndex = 105;
            this.LabMessage1.Text = "※範囲指定は数値と日付（yyyy/MM/dd形式）のみ可能です。\n（例）2024/01/01、2024/12/31";
            this.LabMessage1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabMessage2
            // 
            this.LabMessage2.Font = new System.Drawing.Font("游ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabMessage2.Location = new System.Drawing.Point(48, 570);
            this.LabMessage2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LabMessage2.Name = "LabMessage2";
            this.LabMessage2.Size = new System.Drawing.Size(600, 40);
            this.LabMessage2.TabIndex = 105;
            this.LabMessage2.Text = "※入力に不備がある場合、入力欄の背景色が赤くなります。";
            this.LabMessage2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.AutoScrollMargin = new System.Drawing.Size(0, 20);
            this.panel1.BackColor = System.Drawing.SystemColors.Info;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.txNumLabel1);
            this.panel1.Controls.Add(this.txAreaLabel1);
            this.panel1.Controls.Add(this.txArea1Top);
            this.panel1.Controls.Add(this.txArea1End);
            this.panel1.Controls.Add(this.btnClear1);
            this.panel1.Controls.Add(this.txNumLabel2);
            this.panel1.Controls.Add(this.txAreaLabel2);
            this.panel1.Controls.Add(this.txArea2Top);
            this.panel1.Controls.Add(this.txArea2End);
            this.panel1.Controls.Add(this.btnClear2);
            this.panel1.Controls.Add(this.txNumLabel3);
            this.panel1.Controls.Add(this.txAreaLabel3);
            this.panel1.Controls.Add(this.txArea3Top);
            this.panel1.Controls.Add(this.txArea3End);
            this.panel1.Controls.Add(this.btnClear3);
            this.panel1.Controls.Add(this.txNumLabel4);
            this.panel1.Controls.Add(this.txAreaLabel4);
            this.panel1.Controls.Add(this.txArea4Top);
            this.panel1.Controls.Add(this.txArea4End);
            this.panel1.Controls.Add(this.btnClear4);
            this.panel1.Controls.Add(this.txNumLabel5);
            this.panel1.Controls.Add(this.txAreaLabel5);
            this.panel1.Controls.Add(this.txArea5Top);
            this.panel1.Controls.Add(this.txArea5End);
            this.panel1.Controls.Add(this.btnClear5);
            this.panel1.Controls.Add(this.txNumLabel6);
            this.panel1.Controls.Add(this.txAreaLabel6);
            this.panel1.Controls.Add(this.txArea6Top);
            this.panel1.Controls.Add(this.txArea6End);
            this.panel1.Controls.Add(this.btnClear6);
            this.panel1.Controls.Add(this.txNumLabel7);
            this.panel1.Controls.Add(this.txAreaLabel7);
            this.panel1.Controls.Add(this.txArea7Top);
            this.panel1.Controls.Add(this.txArea7End);
            this.panel1.Controls.Add(this.btnClear7);
            this.panel1.Controls.Add(this.txNumLabel8);
            this.panel1.Controls.Add(this.txAreaLabel8);
            this.panel1.Controls.Add(this.txArea8Top);
            this.panel1.Controls.Add(this.txArea8End);
            this.panel1.Controls.Add(this.btnClear8);
            this.panel1.Controls.Add(this.txNumLabel9);
            this.panel1.Controls.Add(this.txAreaLabel9);
            this.panel1.Controls.Add(this.txArea9Top);
            this.panel1.Controls.Add(this.txArea9End);
            this.panel1.Controls.Add(this.btnClear9);
            this.panel1.Controls.Add(this.txNumLabel10);
            this.panel1.Controls.Add(this.txAreaLabel10);
            this.panel1.Controls.Add(this.txArea10Top);
            this.panel1.Controls.Add(this.txArea10End);
            this.panel1.Controls.Add(this.btnClear10);
            this.panel1.Controls.Add(this.txNumLabel11);
            this.panel1.Controls.Add(this.txAreaLabel11);
            this.panel1.Controls.Add(this.txArea11Top);
            this.panel1.Controls.Add(this.txArea11End);
            this.panel1.Controls.Add(this.btnClear11);
            this.panel1.Controls.Add(this.txNumLabel12);
            this.panel1.Controls.Add(this.txAreaLabel12);
            this.panel1.Controls.Add(this.txArea12Top);
            this.panel1.Controls.Add(this.txArea12End);
            this.panel1.Controls.Add(this.btnClear12);
            this.panel1.Controls.Add(this.txNumLabel13);
            this.panel1.Controls.Add(this.txAreaLabel13);
            this.panel1.Controls.Add(this.txArea13Top);
            this.panel1.Controls.Add(this.txArea13End);
            this.panel1.Controls.Add(this.btnClear13);
            this.panel1.Controls.Add(this.txNumLabel14);
            this.panel1.Controls.Add(this.txAreaLabel14);
            this.panel1.Controls.Add(this.txArea14Top);
            this.panel1.Controls.Add(this.txArea14End);
            this.panel1.Controls.Add(this.btnClear14);
            this.panel1.Controls.Add(this.txNumLabel15);
            this.panel1.Controls.Add(this.txAreaLabel15);
            this.panel1.Controls.Add(this.txArea15Top);
            this.panel1.Controls.Add(this.txArea15End);
            this.panel1.Controls.Add(this.btnClear15);
            this.panel1.Controls.Add(this.txNumLabel16);
            this.panel1.Controls.Add(this.txAreaLabel16);
            this.panel1.Controls.Add(this.txArea16Top);
            this.panel1.Controls.Add(this.txArea16End);
            this.panel1.Controls.Add(this.btnClear16);
            this.panel1.Location = new System.Drawing.Point(16, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(630, 432);
            this.panel1.TabIndex = 0;
            // 
            // SlidingMenuPainterAreaChoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 700);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.LabTitle1);
            this.Controls.Add(this.LabMessage1);
            this.Controls.Add(this.LabMessage2);
            this.Controls.Add(this.gbFrom);
            this.Controls.Add(this.gbTo);
            this.Name = "SlidingMenuPainterAreaChoice";
            this.ShowIcon = false;
            this.Text = "色分範囲の指定";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
