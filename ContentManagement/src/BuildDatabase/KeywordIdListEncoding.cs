/*
 * Converts keyword id lists to and from a compact text form. The ids are sorted, the first is
 * written as is, and each later one is written as its difference from the one before, with every
 * number followed by a semicolon. Encode works on a copy, so the caller's list is not reordered,
 * and it turns null or empty input into an empty string. Decode reverses the differences with
 * running sums and returns the ids sorted, or null when no number was read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ContentManagement.BuildDatabase
{
    public class KeywordIdListEncoding
    {
        public static string Encode(List<int> inputnumbers)
        {
            List<int> systemnumber = inputnumbers == null ? null : inputnumbers.Select(item => item).ToList();
            string outdigits = "";
            if (systemnumber != null &&
                systemnumber.Count > 0)
            {
                // Example: [12, 3, 7] sorts to [3, 7, 12] and becomes [3, 4, 5], written "3;4;5;".
                // A repeated id gives a difference of 0.
                systemnumber.Sort();
                int previous = systemnumber[0];
                for (int i = 1; i < systemnumber.Count; i++)
                {
                    int temp = systemnumber[i] - previous;
                    previous = systemnumber[i];
                    systemnumber[i] = temp;
                }

                StringBuilder builder = new StringBuilder();
                foreach (int val in systemnumber)
                {
                    builder.Append(val.ToString("D"));
                    builder.Append(';');
                }

                outdigits = builder.ToString();
            }
            return outdigits;
        }

        public static List<int> Decode(string strIds)
        {
            List<int> outnumber = new List<int>();
            try
            {
                if (!string.IsNullOrEmpty(strIds))
                {
                    // The trailing semicolon yields an empty last piece, which is skipped.
                    string[] digits = strIds.Split(new char[]{';'});
                    foreach (string digit in digits)
                    {
                        if(!string.IsNullOrEmpty(digit))
                        {
                            outnumber.Add(int.Parse(digit));
                        }
                    }

                    if(outnumber.Count>0)
                    {
                        // "3;4;5;" parses to [3, 4, 5], and the running sums restore [3, 7, 12].
                        int pre = outnumber[0];
                        for(int i = 1; i < outnumber.Count; i++)
                        {
                            int temp = outnumber[i] + pre;
                            outnumber[i] = temp;
                            pre = outnumber[i];
                        }
                        outnumber.Sort();
                    }
                }
            }
            catch (Exception)
            { }
            // Parse errors are swallowed above, so malformed text yields null when nothing was
            // read before the error.
            if (outnumber.Count > 0)
                return outnumber;
            else
                return null;
        }
    }
}
