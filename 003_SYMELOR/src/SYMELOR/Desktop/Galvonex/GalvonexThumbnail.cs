using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SYMELOR.Desktop.Galvonex
{
    /// <summary>
    /// 地図上のレイミー（診断・記録）サムネイル。画像をクリックすると原寸画像を GalvonexThumbnailPreview で表示する。
    /// </summary>
    public class GalvonexThumbnail : UserControl
    {
        /// <summary>
        /// GalvonexMailList.txt の有効な1行から取り出したユーザートークン
        /// </summary>
        public class UserTokenLine
        {
            public string userTokenMailRequestId;
            public string userToken;
            public string userTokenExpiryDate;
            public string userRefleshToken;
        }

        public Label badgeLabel;
        private PictureBox pxThumb;
        private Label lblInfo;
        private GalvonexThumbnailPreview preview;
        private string imagePath, thumbPath, userId;

        public GalvonexThumbnail()
        {
            Size = new Size(220, 270);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            badgeLabel = new Label() { Text = "確信度低", AutoSize = true, BackColor = Color.OrangeRed, ForeColor = Color.White, Location = new Point(8, 8), Visible = false };
            pxThumb = new PictureBox() { Location = new Point(5, 5), Size = new Size(208, 156), SizeMode = PictureBoxSizeMode.Zoom, Cursor = Cursors.Hand };
            lblInfo = new Label() { Location = new Point(5, 165), Size = new Size(208, 98), Font = new Font("Meiryo UI", 8F) };
            pxThumb.Click += pxThumb_Click;
            Controls.Add(badgeLabel);
            Controls.Add(pxThumb);
            Controls.Add(lblInfo);
        }

        /// <summary>
        /// processMode 0：サムネイル、1：原寸画像。ユーザーのトークンが無い・取得失敗は null。
        /// </summary>
        public async Task<Image> GetGalvonexImg(int processMode, string imagePath, string thumbPath, string userId)
        {
            this.imagePath = imagePath;
            this.thumbPath = thumbPath;
            this.userId = userId;
            GalvonexAPI galvonex = new GalvonexAPI();
            await galvonex.OpenGalvonex();
            if (!File.Exists(galvonex.TokenPath) || !galvonex.ReadTextToken()) { return null; }
            List<UserTokenLine> userTokenList = new List<UserTokenLine>();
            galvonex.getUserToken(userTokenList, userId);
            if (userTokenList.Count == 0) { return null; }
            return await galvonex.GetThumbnail(processMode, imagePath, thumbPath, userId, userTokenList);
        }

        public void SetThumbnailData(Image img, string diagnosisDate, string prefectureCity, string name, string crop, string type,
                                     string confirmedDiagnosis, string result1, string result2, string result3, string result4, string result5)
        {
            pxThumb.Image = img;
            StringBuilder sb = new StringBuilder();
            addLine(sb, "診断日時", diagnosisDate);
            addLine(sb, "場所", prefectureCity);
            addLine(sb, "ユーザー", name);
            addLine(sb, "作物", crop);
            addLine(sb, "タイプ", type);
            addLine(sb, "確定診断", confirmedDiagnosis);
            addLine(sb, "結果", string.Join(" / ", new List<string>() { result1, result2, result3, result4, result5 }.FindAll(s => !string.IsNullOrEmpty(s))));
            lblInfo.Text = sb.ToString();
        }

        public void SetThumbnailRecData(Image img, string recDate, string prefectureCity, int rowIndex, string name, string tag, string otherExp,
                                        string subTagSet1, string subTagSet2, string memo, string usage, string classification)
        {
            pxThumb.Image = img;
            StringBuilder sb = new StringBuilder();
            addLine(sb, "No.", (rowIndex + 1).ToString());
            addLine(sb, "記録日時", recDate);
            addLine(sb, "場所", prefectureCity);
            addLine(sb, "ユーザー", name);
            addLine(sb, "タグ", tag);
            addLine(sb, "その他", otherExp);
            addLine(sb, "サブタグ", string.Join(" / ", new List<string>() { subTagSet1, subTagSet2 }.FindAll(s => !string.IsNullOrEmpty(s))));
            addLine(sb, "メモ", memo);
            addLine(sb, "用途", usage);
            addLine(sb, "分類", classification);
            lblInfo.Text = sb.ToString();
        }

        public void ClosePreview()
        {
            if (preview != null && !preview.IsDisposed) { preview.Dispose(); }
            preview = null;
        }

        private static void addLine(StringBuilder sb, string caption, string value)
        {
            if (string.IsNullOrEmpty(value)) { return; }
            sb.AppendLine(caption + "：" + value);
        }

        private async void pxThumb_Click(object sender, System.EventArgs e)
        {
            Image img = await GetGalvonexImg(1, imagePath, thumbPath, userId);
            if (img == null) { return; }
            ClosePreview();
            preview = new GalvonexThumbnailPreview(img);
            Program.MainForm.splitContainerL.Panel1.Controls.Add(preview);
            preview.BringToFront();
        }
    }
}
