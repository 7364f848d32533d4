using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;


namespace ActualizareAplicatii
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resource1
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resource1()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("ActualizareAplicatii.Resource1", typeof(Resource1).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static byte[] Net_Admin
        {
            get
            {
                return (byte[])ResourceManager.GetObject("Net_Admin", resourceCulture);
            }
        }

        internal static byte[] Net_CashFlow
        {
            get
            {
                return (byte[])ResourceManager.GetObject("Net_CashFlow", resourceCulture);
            }
        }

        internal static byte[] Net_Finance
        {
            get
            {
                return (byte[])ResourceManager.GetObject("Net_Finance", resourceCulture);
            }
        }

        internal static byte[] Net_Imobilizari
        {
            get
            {
                return (byte[])ResourceManager.GetObject("Net_Imobilizari", resourceCulture);
            }
        }

        internal static byte[] LORSADEX_Casierie
        {
            get
            {
                return (byte[])ResourceManager.GetObject("LORSADEX_Casierie", resourceCulture);
            }
        }

        internal static byte[] LORSADEX_FisaCredit
        {
            get
            {
                return (byte[])ResourceManager.GetObject("LORSADEX_FisaCredit", resourceCulture);
            }
        }

        internal static byte[] PSR
        {
            get
            {
                return (byte[])ResourceManager.GetObject("PSR", resourceCulture);
            }
        }

        internal static byte[] STK_Admin
        {
            get
            {
                return (byte[])ResourceManager.GetObject("STK_Admin", resourceCulture);
            }
        }

        internal static byte[] STK_Manager
        {
            get
            {
                return (byte[])ResourceManager.GetObject("STK_Manager", resourceCulture);
            }
        }
    }

    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                //*.appref* faile se afla in %userprofile%\appdata\roaming\Microsoft\Windows\Start Menu\Programs\FENRINIA\net.ERP
                string[] files = Directory.GetFiles(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), "FENRINIA", "net.ERP"));
                byte[] configurationFile = null;
                string fileTemp = "";
                string fisConfig = "";

                foreach (string file in files)
                {
                    var fisier = Path.GetFileName(file);
                    switch (fisier)
                    {
                        case "net.ERP Admin.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.Net_Admin;
                            fileTemp = Path.Combine(Path.GetTempPath(), "Net.Admin.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        case "net.ERP CashFlow.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.Net_CashFlow;
                            fileTemp = Path.Combine(Path.GetTempPath(), "Net.CashFlow.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        case "net.ERP Finance.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.Net_Finance;
                            fileTemp = Path.Combine(Path.GetTempPath(), "Net.Finance.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        case "net.ERP Imobilizari.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.Net_Imobilizari;
                            fileTemp = Path.Combine(Path.GetTempPath(), "Net.Imobilizari.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        case "net.ERP Casierie.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.LORSADEX_Casierie;
                            fileTemp = Path.Combine(Path.GetTempPath(), "LORSADEX.Casierie.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        case "net.ERP FisaCredit.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.LORSADEX_FisaCredit;
                            fileTemp = Path.Combine(Path.GetTempPath(), "LORSADEX.FisaCredit.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        case "net.ERP PSR.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.PSR;
                            fileTemp = Path.Combine(Path.GetTempPath(), "PSR.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        case "net.ERP Stocuri.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.STK_Manager;
                            fileTemp = Path.Combine(Path.GetTempPath(), "STK.Manager.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        case "net.ERP Stocuri - Administrare.appref-ms":
                            configurationFile = ActualizareAplicatii.Resource1.STK_Admin;
                            fileTemp = Path.Combine(Path.GetTempPath(), "STK.Admin.application");
                            Console.WriteLine("Fisier gasit: " + fisier);
                            break;
                        default:
                            continue;
                    }
                    //citesc continutul fisierului *.appref*
                    fisConfig = File.ReadAllText(file);
                    //verificam daca continutul fisierului *.appref* contine ip-ul vechi
                    if (fisConfig.Contains("203.0.113.10:10052"))
                    {
                        Console.WriteLine("Fisierul: " + fisier + " contine ip-ul: 203.0.113.10:10052");
                        try
                        {
                            Console.WriteLine("Actualizare fisier: " + fisier);
                            //se sterge fisierul .application (in cazul in care exista) existent (descarcat) in %temp%
                            if (File.Exists(fileTemp))
                            {
                                File.Delete(fileTemp);
                            }
                            //se creaza in %temp% fisierul *.application
                            using (var fs = new FileStream(fileTemp, FileMode.CreateNew))
                            {
                                fs.Write(configurationFile, 0, configurationFile.Length);
                            }
                            Console.WriteLine("Fisierul: " + fisier + " a fost actualizat.");
                            //se porneste fisierul *.application din %temp% pentru a instala/actualiza aplicatia
                            Process.Start(fileTemp);
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }
                        Thread.Sleep(5000);
                    }
                    else
                    {
                        if (fisConfig.Contains("203.0.113.20:10052"))
                        {
                            Console.WriteLine("Fisierul: " + fisier + " contine deja ip-ul actualizat: 203.0.113.20:10052. Nu s-au efectuat modificari.");
                        }
                        else
                        {
                            Console.WriteLine("Fisierul: " + fisier + " nu contine un ip extern.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }
        }
    }
}
