/*
 * Downloads a URL to a local file with WebClient and reports whether it worked. Failures that come
 * with no HTTP response, and 404 responses, end at once. Any other HTTP error waits 500 ms and
 * tries again, up to ten tries in all.
 */
using System;
using System.Net;
using System.Threading;

namespace TelreDor
{
    class DownloaderHelp
    {
        public bool DownloadFile(string url, string fileName)
        {
            int attemptCount = 0;
            bool shouldRetry = false;
            bool Success = true;
            
            // One WebClient serves every retry and is disposed when the loop ends.
            using (WebClient client = new WebClient())
            {
                do
                {
                    
                    try
                    {
                        // Only WebException is caught, so an exception of any other type, such as
                        // a UriFormatException from a malformed url, reaches the caller.
                        client.DownloadFile(new Uri(url), fileName);
                        shouldRetry = false;
                        Success = true;
                    }
                    catch (WebException e1)
                    {
                        HttpWebResponse response = (HttpWebResponse)e1.Response;
                        if (response == null)
                        {
                            //response == null if wifi is not connnecting
                            shouldRetry = false;
                            Success = false;
                        } else if (response.StatusCode == HttpStatusCode.NotFound)
                        {
                            // the resource doesn't exist
                            shouldRetry = false;
                            Success = false;
                        }
                        else
                        {
                            // Each retryable failure counts one try. After the tenth failure
                            // attemptCount is 10, the loop ends, and the method returns false.
                            shouldRetry = true;
                            attemptCount++;
                            Success = false;
                            Thread.Sleep(500);
                        }
                    }
                } while (shouldRetry && attemptCount < 10);

            }

            return Success;
        }
    }
}
