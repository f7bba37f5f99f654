using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace AlreVio
{
    /// <summary>
    /// Plain HTTP helpers for the sharing windows.
    /// </summary>
    public static class WebHelpers
    {
        /// <summary>
        /// Posts postParameters to postUrl as multipart/form-data and returns the answer's text.
        /// A byte[] value is sent as a file part (named by its key, "file" when the key is empty);
        /// any other value as a text field. Throws WebException when the post fails.
        /// </summary>
        public static string MultipartFormDataPost(string postUrl, string userAgent, Dictionary<string, object> postParameters)
        {
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            byte[] formData = GetMultipartFormData(postParameters, boundary);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(postUrl);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.UserAgent = userAgent;
            request.CookieContainer = new CookieContainer();
            request.ContentLength = formData.Length;

            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(formData, 0, formData.Length);
            }

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        private static byte[] GetMultipartFormData(Dictionary<string, object> postParameters, string boundary)
        {
            Encoding encoding = Encoding.UTF8;
            using (MemoryStream formDataStream = new MemoryStream())
            {
                bool needsCLRF = false;
                foreach (KeyValuePair<string, object> param in postParameters)
                {
                    if (needsCLRF)
                    {
                        Write(formDataStream, encoding, "\r\n");
                    }
                    needsCLRF = true;

                    if (param.Value is byte[])
                    {
                        byte[] fileData = (byte[])param.Value;
                        string name = string.IsNullOrEmpty(param.Key) ? "file" : param.Key;
                        string header = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n",
                            boundary, name);
                        Write(formDataStream, encoding, header);
                        formDataStream.Write(fileData, 0, fileData.Length);
                    }
                    else
                    {
                        string postData = string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}",
                            boundary, param.Key, param.Value);
                        Write(formDataStream, encoding, postData);
                    }
                }

                Write(formDataStream, encoding, "\r\n--" + boundary + "--\r\n");
                return formDataStream.ToArray();
            }
        }

        private static void Write(Stream stream, Encoding encoding, string text)
        {
            byte[] data = encoding.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }
    }
}
