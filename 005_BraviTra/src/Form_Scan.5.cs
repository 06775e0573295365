using Intel.RealSense;
using Newtonsoft.Json;
using System  ;
using System.CodeDom.Compiler;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;


namespace BraviTra
{
    public partial class Form_Scan : Form
    {
        // Model
        private static string ModelFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelleLio Handy", "Model");
        private string ModelPath = Path.Combine(ModelFolderPath, string.Concat("MeshResult", ".obj"));
    }
}
