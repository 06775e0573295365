namespace BraviTra
{
	class FormSwitch
	{
		/// <summary>
		/// 1 opens Form_Scan, 2 opens Form_GL, and any other value opens nothing. The value is not
		/// reset after opening.
		/// </summary>
		public static int open = 0;    //control the form to switch
		public static void openform()   //switch the form to another(GL or scan)
		{
			if (open == 1)
			{
				Form_Scan form_scan = new Form_Scan();
				form_scan.Show();
			}
			if (open == 2)
			{
				Form_GL form_gl = new Form_GL();
				form_gl.Show();
			}
		}
	}
}
