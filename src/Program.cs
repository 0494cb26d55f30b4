using System;
using System.Configuration;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Eip
{
    internal static class Program
    {
        /// <summary>Signs in the user of the settings and opens the purchase-return screen.</summary>
        [STAThread]
        private static void Main()
        {
            GlobalObject.UserID = ConfigurationManager.AppSettings["UserID"];
            SqlHelper.DatabaseFile = ConfigurationManager.AppSettings["DatabaseFile"];
            Application.Run(new LabelPuReturnByLabelBatchForm());
        }
    }
}
