/*
 * Fixes where scan models are kept: a Model folder under the user's roaming application data,
 * holding MeshResult.obj.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_Scan : Form
    {
        // Model
        private static string ModelFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelleLio Handy", "Model");
        private string ModelPath = Path.Combine(ModelFolderPath, "MeshResult.obj");
    }
}
