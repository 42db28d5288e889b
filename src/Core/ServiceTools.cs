/*
 * Reports diagnostics and manages autostart registry entries for the application. Text reports
 * pass through BuildErrorToSend, which appends app, OS, runtime, culture and timezone details. The
 * result then goes either asynchronously to a SOAP log service through one static client, or onto
 * the end of a log file, and both paths sit inside catch-all blocks. The Exception overloads
 * flatten the exception into one string before taking the same path. The autostart helpers add,
 * remove or purge values in the per-user and machine Run keys, and HttpResult turns an HTTP task
 * into a success flag, reporting some failures.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Windows;
using MagicScreenshotWPF.LogService;

namespace MagicScreenshotWPF.Core
{
    public class ServiceTools
    {
        /// <summary>
        /// Created when the type initializes and shared by every WriteToWebService call, so all
        /// reports go through one proxy and one event subscription.
        /// </summary>
        static LogServiceSoapClient client = new LogServiceSoapClient();
        /// <summary>
        /// Both Run paths keep their hive prefix; DeleteOldVersionFromAutostart strips it to get a
        /// subkey path usable with Registry.LocalMachine or Registry.CurrentUser.
        /// </summary>
        public static readonly string autostartkeyMain = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        public static readonly string autostartkey = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        public static string ExecutePath()
        {
            return String.Empty;
        }

        public static void WriteToWebService(String s)
        {
            try
            {
                s = BuildErrorToSend(s);
                // Fire-and-forget: the call returns at once and the outcome arrives through
                // ClickSimpleCompleted. The product prefix is added after the environment block,
                // so it leads the sent text.
                client.ClickSimpleAsync("Magic Screenshot WPF : " + s);
                // Taken off first, so the shared client holds one subscription, not one per report.
                client.ClickSimpleCompleted -= new EventHandler<ClickSimpleCompletedEventArgs>(client_ClickSimpleCompleted);
                client.ClickSimpleCompleted += new EventHandler<ClickSimpleCompletedEventArgs>(client_ClickSimpleCompleted);
            }
            catch
            { }
        }

        /// <summary>
        /// Completion results, including service errors, are received here and ignored.
        /// </summary>
        static void client_ClickSimpleCompleted(object sender, ClickSimpleCompletedEventArgs e)
        {
            
        }

        public static void WriteToLogFile(String s)
        {
            try
            {
                s = BuildErrorToSend(s);
                // The file name is joined straight onto DocumentsFolderSys(), so that string must
                // end with a path separator for Log.txt to land inside the folder. AppendAllText
                // creates the file if it is missing. Each entry ends with a culture-formatted
                // timestamp and a blank-line separator.
                System.IO.File.AppendAllText(ShellFolder.DocumentsFolderSys() + "Log.txt", s + " : " + DateTime.Now.ToString() + "\n\r\n\r");
            }
            catch { }
        }

        public static void WriteToWebService(String s, Exception ex)
        {
            // InnerException is concatenated through its ToString, so its type, message and stack
            // trace are included, and a null inner exception adds nothing. For example, s = "save"
            // gives "FRIENDLY: save", then SOURCE, INNER EXCEPTION and MESSAGE lines, before the
            // environment block is appended.
            WriteToWebService("FRIENDLY: " + s + Environment.NewLine + 
                                " SOURCE: " + ex.Source + Environment.NewLine + 
                                " INNER EXCEPTION: " + ex.InnerException + Environment.NewLine + 
                                " MESSAGE: " + ex.Message);
        }

        /// <summary>
        /// Same layout as the web overload; the inner WriteToLogFile call appends the environment
        /// block once.
        /// </summary>
        public static void WriteToLogFile(String s, Exception ex)
        {
            WriteToLogFile("FRIENDLY: " + s + Environment.NewLine + 
                                " SOURCE: " + ex.Source + Environment.NewLine + 
                                " INNER EXCEPTION: " + ex.InnerException + Environment.NewLine + 
                                " MESSAGE: " + ex.Message);
        }

        /* Дополняет входную строку информацией о версиях приложения, ОС и .NET, часовом поясе и локали
         */
        private static String BuildErrorToSend(String s)
        {
            String version = String.Empty;
            Boolean isClickOnceDeployed = false;
            String appVersion = String.Empty;
            String winVersion = String.Empty;
            String spVersion = String.Empty;
            String dotNetVersion = String.Empty;
            String cultureInfo = String.Empty;
            String timezone = String.Empty;
            String locale = String.Empty;

            // This line has no try of its own, so an exception here leaves the method; both
            // callers run it inside their catch-all blocks.
            appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            try
            {
                // IsNetworkDeployed throws when the deployment API is unavailable, and the outer
                // catch handles that case.
                if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
                {
                    isClickOnceDeployed = true;
                    try
                    {
                        version = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                    }
                    catch
                    {
                        version = "ClickOnce unknown";
                    }
                }
                else
                {
                    // Это Debug, не надо делать замен версии
                }
            }
            catch
            {
                version = "unknown";
            }

            // Each lookup below has its own try, so one failing query turns only that field into
            // "unknown" and the rest of the report survives.
            try
            {
                winVersion = System.Environment.OSVersion.Version.ToString();
            }
            catch
            {
                winVersion = "unknown";
            }

            try
            {
                spVersion = System.Environment.OSVersion.ServicePack;
            }
            catch
            {
                spVersion = "unknown";
            }

            try
            {
                dotNetVersion = System.Environment.Version.ToString();
            }
            catch
            {
                dotNetVersion = "unknown";
            }

            try
            {
                cultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;
            }
            catch
            {
                cultureInfo = "unknown";
            }

            try
            {
                // StandardName gives the standard-time name even while daylight saving is in
                // effect.
                timezone = TimeZone.CurrentTimeZone.StandardName;
            }
            catch
            {
                timezone = "unknown";
            }

            try
            {
                // InstalledUICulture is the UI language the OS was installed with, unlike
                // CurrentCulture above, which follows the user's settings.
                locale = System.Globalization.CultureInfo.InstalledUICulture.EnglishName; ;
            }
            catch
            {
                locale = "unknown";
            }

            String errInfo =
                " APP VERSION : " + appVersion + Environment.NewLine +
                " WINDOWS VERSION : " + winVersion + Environment.NewLine +
                " SP VERSION : " + spVersion + Environment.NewLine +
                " .NET VERSION : " + dotNetVersion + Environment.NewLine +
                " CULTURE INFO : " + cultureInfo + Environment.NewLine +
                " TIMEZONE : " + timezone + Environment.NewLine +
                " LOCALE : " + locale + Environment.NewLine;

            s = s + " INFORMATION : " + errInfo;

            return s;
        }

        /* При запуске приложения удаляет записи предыдущих версий из автозагрузки.
         */
        public static void DeleteOldVersionFromAutostart()
        {
            // Turns the stored path into "SOFTWARE\...\Run" by removing the hive prefix.
            String subKey = ServiceTools.autostartkey.Replace("HKEY_CURRENT_USER\\", String.Empty);
            // Opened writable; OpenSubKey returns null when the key does not exist, which the
            // check below skips.
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subKey, true);
            if (rk != null)
            {
                // Passing false makes a missing value a no-op instead of an exception.
                rk.DeleteValue("Magic Screenshot.exe", false);
                rk.Close();
            }

            // This method has no try block, so an exception from opening the machine-wide key for
            // writing reaches the caller.
            subKey = ServiceTools.autostartkeyMain.Replace("HKEY_LOCAL_MACHINE\\", String.Empty);
            rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey, true);
            if (rk != null)
            {
                rk.DeleteValue("Magic Screenshot.exe", false);
                rk.Close();
            }
        }



        public static void AddToAutoStart()
        {
            try
            {
                // Reads the value through a read-only handle first and writes only when it is
                // absent, so an existing entry's path is left as is. The stored value is the entry
                // assembly's file location.
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue("MagicScreenshotWPF") == null)
                    Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true).SetValue("MagicScreenshotWPF", System.Reflection.Assembly.GetEntryAssembly().Location);
            }
            catch (Exception ex)
            {
                // Any failure, including a missing Run key that makes OpenSubKey return null, is
                // reported and then shown to the user.
                ServiceTools.WriteToWebService("WindowSettings/btnSave_Click : register value can't be set", ex);
                MessageBox.Show("Program can't be added to autostart");
            }
        }

        public static void DeleteFromAutoStart()
        {
            try
            {
                // DeleteValue without a second argument throws when the value is missing, which is
                // why existence is checked first.
                if (Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run").GetValue("MagicScreenshotWPF") != null)
                {
                    Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true).DeleteValue("MagicScreenshotWPF");
                }
            }
            catch (Exception ex)
            {
                ServiceTools.WriteToWebService("WindowSettings/btnSave_Click : Program can't be removed from autostart", ex);
                MessageBox.Show("Program can't be removed from autostart");
            }
        }

        /// <summary>
        /// Canceled or faulted tasks return false before Result is touched, because reading Result
        /// on a faulted task throws. If the task is still running, Result blocks until it finishes.
        /// </summary>
        public static Boolean HttpResult(System.Threading.Tasks.Task<HttpResponseMessage> task, String callPlace)
        {
            Boolean ok = false;


            if (task.IsCanceled)
            {
                return false;
            }
            else if (task.IsFaulted)
            {
                return false;
            }

            else if (task.Result.IsSuccessStatusCode)
            {
                return true;
            }
            else
            {
                HttpStatusCode res = task.Result.StatusCode;

                // Non-success codes land here. Only 500 and 405 send a report, and the other
                // listed codes and the default do nothing.
                switch (res)
                {
                    case HttpStatusCode.Accepted:
                        break;

                    case HttpStatusCode.Continue:
                        break;

                    case HttpStatusCode.Created:
                        break;

                    case HttpStatusCode.NoContent:
                        break;

                    case HttpStatusCode.NonAuthoritativeInformation:
                        break;

                    case HttpStatusCode.OK:
                            ok = true;
                        break;

                    case HttpStatusCode.PartialContent:

                        break;

                    case HttpStatusCode.ResetContent:
                        break;

                    case HttpStatusCode.SwitchingProtocols:
                        break;

                    case HttpStatusCode.BadGateway:
                        break;

                    case HttpStatusCode.BadRequest:
                        break;

                    case HttpStatusCode.Conflict:
                        break;

                    case HttpStatusCode.ExpectationFailed:
                        break;

                    case HttpStatusCode.Forbidden:
                        break;

                    case HttpStatusCode.Found:
                        break;

                    case HttpStatusCode.GatewayTimeout:
                        break;

                    case HttpStatusCode.Gone:
                        break;

                    case HttpStatusCode.HttpVersionNotSupported:
                        break;

                    case HttpStatusCode.InternalServerError:
                        WriteToWebService(callPlace + " : internal server error");
                        break;

                    case HttpStatusCode.LengthRequired:
                        break;

                    case HttpStatusCode.MethodNotAllowed:
                        // The Allow header values are joined with commas, e.g. "GET,POST", so the
                        // report names the methods the server accepts.
                        WriteToWebService(callPlace + " : method not allowed, allow only : " +
                            String.Join(",", task.Result.Content.Headers.Allow.Select(x => x.ToString())) +
                            ". Look at http://stackoverflow.com/questions/12807331/405-message-method-not-allowed-with-web-api , http://www.iis.net/learn/extensions/introduction-to-iis-express/iis-express-faq");
                        break;

                    case HttpStatusCode.MovedPermanently:
                        break;

                    case HttpStatusCode.MultipleChoices:
                        break;

                    case HttpStatusCode.NotAcceptable:
                        break;

                    case HttpStatusCode.NotFound:
                        break;

                    case HttpStatusCode.NotImplemented:
                        break;

                    case HttpStatusCode.NotModified:
                        break;

                    case HttpStatusCode.PaymentRequired:
                        break;

                    case HttpStatusCode.PreconditionFailed:
                        break;

                    case HttpStatusCode.ProxyAuthenticationRequired:
                        break;

                    case HttpStatusCode.RedirectKeepVerb:
                        break;

                    case HttpStatusCode.RedirectMethod:
                        break;

                    case HttpStatusCode.RequestEntityTooLarge:
                        break;

                    case HttpStatusCode.RequestTimeout:
                        break;

                    case HttpStatusCode.RequestUriTooLong:
                        break;

                    case HttpStatusCode.RequestedRangeNotSatisfiable:
                        break;

                    case HttpStatusCode.ServiceUnavailable:
                        break;

                    case HttpStatusCode.Unauthorized:
                        break;

                    case HttpStatusCode.UnsupportedMediaType:
                        break;

                    case HttpStatusCode.Unused:
                        break;

                    case HttpStatusCode.UseProxy:
                        break;

                    default:
                        break;
                }
            }
            return ok;
        }
    }
}
