/*
 * Sends the text of unhandled exceptions by mail. Both handlers, one for the application domain
 * and one for Windows Forms thread exceptions, pass the exception text to SendExceptionByEmail.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace TelreDor
{
    class CrashHelper
    {
        public void CurrentDomain_UnhandledException(
            object sender, UnhandledExceptionEventArgs e)
        {
            LogUnhandledException(e.ExceptionObject.ToString());
        }

        public void Application_ThreadException(
            object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            LogUnhandledException(e.Exception.ToString());
        }

        private void LogUnhandledException(string msg) {
            // SendExceptionByEmail
            SendExceptionByEmail(msg);
        }

        /// <summary>
        /// Sender and recipient are the same account, the subject carries the product version, and
        /// the password comes from the CrashMailPassword setting; any send failure is only written
        /// to the console, so the handler itself never throws.
        /// </summary>
        private void SendExceptionByEmail(string msg) {
            string myemail = "crash-reports@mail.example";
            try {
                MailMessage msgobj = new MailMessage();
                SmtpClient smtp = new SmtpClient("smtp.gmail.com");

                msgobj.From = new MailAddress(myemail);
                msgobj.To.Add(myemail);
                msgobj.Subject = "[CyvaTor]["+ System.Windows.Forms.Application.ProductVersion + "][Exception Occured]";
                msgobj.Body = msg;
                smtp.Port = 25;
                smtp.EnableSsl = true;
                smtp.Credentials = new NetworkCredential(myemail, ConfigurationManager.AppSettings["CrashMailPassword"]);//regular email account
                 smtp.Send(msgobj);                
            }
            catch(Exception e) {
                Console.WriteLine(e.Message.ToString());
            }
            
        }
    }
}
