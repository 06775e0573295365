/*
 * Runs the startup dialogs once this borderless backdrop is first shown, each one modal over it.
 * The update dialog appears only when a download URL is set, then the ad dialog, then help if
 * enabled. Afterwards the backdrop closes itself.
 */
using System.Windows.Forms;

namespace BraviTra
{
	public partial class Form_Background : Form
	{
		public Form_Background()
		{
			this.InitializeComponent();
		}

		private void Form_Background_Shown(object sender, System.EventArgs e)
		{

			if (!string.IsNullOrEmpty(BraviTra.Update.DownloadURL))
			{
				Form_update form_update = new Form_update();
				form_update.TopLevel = true;
				form_update.ShowDialog(this);
			}

			Form_AD from_ad = new Form_AD();
			from_ad.ShowDialog(this);

			if (SoftWareInfo.EnableHelpPage)
			{
				Opacity = 0;
				Form_Help form_help = new Form_Help();
				form_help.TopLevel = true;
				form_help.ShowDialog(this);
				Opacity = 100;
			}

			Close();
		}
	}
}
