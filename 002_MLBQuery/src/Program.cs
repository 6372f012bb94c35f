using System;
using System.Windows.Forms;

namespace MLBQuery
{
	static class Program
	{
		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{


            if (args != null)
            {
                ProgramMainString.ProgramArg = new ProgramArgInfo();
                if (args.Length == 0)
                {
                    // Without an argument the device id falls back to a fixed all-F value.
                    ProgramMainString.ProgramArg.DeviceId = "FFFFFFFFFFFFFFFF";
                }
                else
                {
                    string str = args[0].Trim();
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        // The argument is a JSON ProgramArgInfo. A blank argument leaves an empty
                        // instance with a null DeviceId.
                        ProgramMainString.ProgramArg = Newtonsoft.Json.JsonConvert.DeserializeObject<ProgramArgInfo>(str);
                    }
                }

                try
                {
                    
                    // The config is read after the argument, so its URLs override any given there.
                    // A missing or unreadable file is shown in a message box, and startup continues
                    // with any URL the argument gave.
                    string json = System.IO.File.ReadAllText(Application.StartupPath + "\\config.json");
                    ConfigData config = Newtonsoft.Json.JsonConvert.DeserializeObject<ConfigData>(json);

                        if (config != null)
                        {
                            ProgramMainString.ProgramArg.ServerURL = config.upload_service_url;
                            ProgramMainString.ProgramArg.BakServerURL = config.bak_service_url;
                        }
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

             }

            Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new QueryForm());
		}
	}
}
