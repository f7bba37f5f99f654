namespace Telranix.AddressBook.CommonUtil
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.IO;
    using System.Management;
    using System.Globalization;
    using System.Windows;
    using Microsoft.Win32;

	/// <summary>
	/// Writes timestamped error lines to a log file when an external event handle is signaled, and
	/// can overwrite that file with a system report. State lives in static fields, so
	/// InitializeCSReportError must run before anything is written.
	/// </summary>
	public class CSReportError
	{
        //This is value from winbase.h file.
        private const long WAIT_OBJECT_0 = ((System.UInt32)0x00000000L);

        /// <summary>
        /// Sequential layout matters because GetSystemInfo fills this struct field by field in
        /// declaration order; reordering or removing a field shifts every value after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)] 
        public struct CPU_INFO
		{
			public uint dwOemId; 
			public uint dwPageSize;
			public uint lpMinimumApplicationAddress ;
			public uint lpMaximumApplicationAddress ;
			public uint dwActiveProcessorMask ;
			public uint dwNumberOfProcessors ;
			public uint dwProcessorType ; 
			public uint dwAllocationGranularity ;
			public uint dwProcessorLevel; 
			public uint dwProcessorRevision ;
		}

		/// <summary>
		/// GetSystemInfo writes into the struct passed by ref, so the struct must be at least as
		/// large as the native layout expects.
		/// </summary>
		[DllImport("kernel32.dll")] 
		public static extern void GetSystemInfo(ref CPU_INFO cpuinfo);

        /// <summary>
        /// Member variable storing the error file path.  This gets set by InitializeCSReportError.
        /// </summary>
        private static string m_strErrorFilePath = "";

        /// <summary>
        /// Member variable holding the event handle that decides if error reporting is enabled.
        /// </summary>
        private static IntPtr m_hErrorReportingEnabled = new IntPtr();

        /// <summary>
        /// This method reports error.
        /// </summary>
        /// <param name="strErrorMessage">error message</param>
        public static void ReportError(string strErrorMessage)
        {
            //Declare error message.
            string strErrorMessageCopy = strErrorMessage;

            //Declare date and time.
            DateTime time;

            //Check to see if the error message is empty.
            if (strErrorMessageCopy == "")
            {
                // An empty message is logged as "None" so the line still has text after the "Error
                // Message:" label. A null message is not replaced and leaves the text after the
                // label empty.
                strErrorMessageCopy = "None";
            }

            //Get sender information to pass to file.
            StackFrame objStack = new StackFrame(1, true);
            // Frame 1 is the caller of ReportError, not ReportError itself, so the log names the
            // code that reported the error. File, line and column are empty or 0 when no symbol
            // files ship with the build.
            string strSenderData = " \"" + objStack.GetFileName() + "\" Line:" + objStack.GetFileLineNumber() +
            " Column:" + objStack.GetFileColumnNumber() + " Method:" + objStack.GetMethod().ToString();

            //Get the date since this error occured in UTC (Greenwich Time -Hard to read.)
            DateTime UTC = DateTime.UtcNow;

            //User friendly date and time.
            time = UTC.ToLocalTime();

            //Append date and time to the error message 
            string strErrorMessageFinal = time.Date.Month + "/" + time.Date.Day + "/" + time.Date.Year +
            " " + time.TimeOfDay.Hours + ":" + time.TimeOfDay.Minutes + ":" +
            time.TimeOfDay.Seconds + strSenderData + ": Error Message: " + strErrorMessageCopy;

            //If there is no error reporting then return from function.
            if (!ErrorReportingIsOn())
            {
                // The whole line is built before this check, so formatting cost is paid even when
                // reporting is off. Callers cannot tell whether anything was written.
                return;
            }

            //Write to file if satisfied error reporting mode conditions.
            else
            {
                // Message line format is M/D/YYYY H:M:S without zero padding, for example
                // "3/7/2024 9:5:2" for 09:05:02.
                WriteStringToErrorFile(strErrorMessageFinal);
            }
        }
            
        /// <summary>
        /// This method checks for error reporting is on.
        /// </summary>
        /// <returns>true means error reporting is on  if false then it is off.</returns>
        private static bool ErrorReportingIsOn()
        {
            //If there is no error reporting handle then return false.
            if (IntPtr.Zero == m_hErrorReportingEnabled)
            {
                // Until InitializeCSReportError supplies a handle, reporting stays off and nothing
                // is ever written.
                return false;
            }

            //Get error reporting result.
            long lResult = WaitForSingleObject(m_hErrorReportingEnabled, 0);

            //If we are on and error reporting mode then return true.
            if (WAIT_OBJECT_0 == lResult)
            {
                // A zero timeout means this only polls the handle's current state and never
                // blocks. A signaled handle turns reporting on, and any other result, including a
                // wait failure, turns it off.
                return true;
            }
            else
            //Error reporting is not on.
            {
                // A timeout or failed wait both land here, so a closed or invalid handle quietly
                // disables logging.
                return false;
            }
        }

        /// <summary>
        /// This method Writes string to file.
        /// </summary>
        /// <param name="strErrorMessage">error message</param>
        private static void WriteStringToErrorFile(string strErrorMessage)
        {
            //Declare file stream.
            FileStream objFileStream = null;

            //Declare stream writer.
            StreamWriter objStreamWriter = null;

            //If there is no error message then return error.
            if (strErrorMessage == "")
            {
                // An empty line is refused before touching the file. A null message is not caught
                // here and goes on to the write.
                Console.WriteLine("No error message given.");
                return;
            }

            //Try to execute code.
            try
            {
                //Get error file path.
                string strErrorFilePath = CSReportError.GetErrorFilePath();

                //If there is no error file path then return.
                if (strErrorFilePath == "")
                {
                    // An empty path is refused here. A null path reaches the FileStream
                    // constructor, which throws, and the catch below reports it.
                    Console.WriteLine("Missing error file path");
                    return;
                }

                //Create the file stream.
                objFileStream = new FileStream(strErrorFilePath, FileMode.Append, FileAccess.Write);

                //If there is no handle to file stream then return.
                if (objFileStream == null)
                {
                    Console.WriteLine("Error: Unable to create stream.");
                    // The FileStream constructor throws rather than returning null, so failures
                    // arrive in the catch below, not this branch.
                    return;
                }

                //Create the Writer.
                objStreamWriter = new StreamWriter(objFileStream, new UnicodeEncoding());

                //If there is no handle to file stream then return.
                if (objStreamWriter == null)
                {
                    Console.WriteLine("Error: Unable to create writer.");
                    // The StreamWriter constructor also throws instead of returning null.
                    return;
                }

                //Set the starting position at the end of file.
                objStreamWriter.BaseStream.Seek(0, SeekOrigin.End);

                //Write the error message.
                objStreamWriter.WriteLine(strErrorMessage);
            }

            //If there is any problem then catch it.
            catch (Exception ex)
            {
                // Every write failure is swallowed and goes only to the console, so a logging
                // failure never reaches the caller.
                Console.WriteLine("Error writing to error log" + ex.Message);
            }

            //If there is still an open stream then close it.
            if (objStreamWriter != null)
            {
                // Closing the writer flushes buffered text. If it were skipped, the line could be
                // lost even though WriteLine succeeded.
                objStreamWriter.Close();
            }

            //If there is still an open file then close it.
            if (objFileStream != null)
            {
                // Closing the stream after the writer is harmless, and it covers the case where
                // the writer was never created.
                objFileStream.Close();
            }
        }

        /// <summary>
        /// This method initalize error message setting
        /// </summary>
        /// <param name="strErrorFilePath">string - file path to writer error log.</param>
        /// <param name="hErrorReportingEnabled">enable -error reportin?</param>
        public static void InitializeCSReportError(string strErrorFilePath, IntPtr hErrorReportingEnabled)
        {
            // The handle is stored, not duplicated, so the caller keeps ownership and must keep it
            // open for as long as reporting may run.
            m_strErrorFilePath = strErrorFilePath;
            m_hErrorReportingEnabled = hErrorReportingEnabled;
        }

        /// <summary>
        /// This method returns the error file path.
        /// </summary>
        /// <returns>file path to write error log.</returns>
        public static string  GetErrorFilePath()
        {
            // Returns an empty string until initialization has run.
            return m_strErrorFilePath;
        }

        //Waits until the specified object (event) to be signaled or time out. Normally this is used to see if error reporting is
        //turned on or not.
        [DllImport("kernel32.dll")]
        private static extern uint WaitForSingleObject(IntPtr m_hErrorReportingEnabled, uint nTimeOutInterval);

        /// <summary>
        /// Reports system information.
        /// </summary>
        public static void ReportSystemInfo()
        {
            //Declare file stream.
            FileStream objFileStream = null;

            //Declare stream writer.
            StreamWriter objStreamWriter = null;

            //Get error file path.
            string strErrorFilePath = CSReportError.GetErrorFilePath();

            //If there is no error file path then return.
            if (strErrorFilePath == null)
            {
                // This only prints a warning and does not return. A null path still reaches the
                // FileStream constructor below and throws into the catch.
                Console.WriteLine("Missing error file path");
            }

            //Declare information variables and initialize.
            string strApplicationName = null;
            // These are declared outside the try but only used inside it.
            string strCurrentLanguageCountry = null;
            string strDefaultLanguageCountry = null;
            string strNumberOfProcessor = null;
            string strOSVersion = null;
            string strPercentOfMemoryInUse = null;
            string strProcessorLevel = null;

            //Try to execute code.
            try
            {
                //Create the file stream.
                objFileStream = new FileStream(strErrorFilePath, FileMode.Create, FileAccess.Write);

                //Create the Writer.
                objStreamWriter = new StreamWriter(objFileStream, new UnicodeEncoding());

                //Report the information
                objStreamWriter.WriteLine("System Information\r\n---------------------\r\n");
                //Get the date since this error occured in UTC (Greenwich Time -Hard to read.)
                DateTime UTC = DateTime.UtcNow;

                //User friendly date and time.
                DateTime time = UTC.ToLocalTime();

                //Get date and time.
                objStreamWriter.WriteLine("Date: {0}/{1}/{2}", time.Month, time.Day, time.Year);
                // FileMode.Create above truncates the log, so this report replaces all earlier
                // error lines rather than adding to them.
                objStreamWriter.WriteLine("Time: {0}:{1}:{2}", time.Hour, time.Minute, time.Second);

                //Get application name.

                // Get the Assembly object.
                System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();

                // Get an AssemblyName instance.
                AssemblyName assemblyName = currentAssembly.GetName();
                // Only the executing assembly's short name is written, even though the label says
                // "Path".
                strApplicationName = assemblyName.Name ;
                objStreamWriter.WriteLine("Application Path: {0}", strApplicationName);

                // Get the FileVersionInfo object.

                //First get the process
                Process thisProcess = Process.GetCurrentProcess();
                // MainModule can throw access or platform exceptions. Any such exception aborts
                // the rest of the report through the shared catch.
                string filename = thisProcess.MainModule.FileName;

                //Get the file version
                FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(filename);

                //Write Company
                string companyName = fileInfo.CompanyName;
                // CompanyName and ProductName can be null when the file has no version resource.
                // The format call then writes an empty value.
                objStreamWriter.WriteLine("Company: {0}", companyName);

                //Write Product Name 
                string productName = fileInfo.ProductName;
                objStreamWriter.WriteLine("Product Name: {0}", productName);

                //Write File Version 
                string strFileVersion = fileInfo.FileMajorPart.ToString() + "." + fileInfo.FileMinorPart.ToString() + "." + fileInfo.FileBuildPart.ToString() + "." + fileInfo.FilePrivatePart.ToString();
                
                // Parts are joined as major.minor.build.private, for example 1.2.300.4.
                objStreamWriter.WriteLine("File Version: {0}", strFileVersion);

                //Get System OS Version
                strOSVersion = Environment.OSVersion.ToString();
                objStreamWriter.WriteLine("System Version: {0}", strOSVersion);

                //Get current culture.
                strCurrentLanguageCountry = System.Globalization.CultureInfo.CurrentCulture.EnglishName;

                //Report Current Language/Country 
                objStreamWriter.WriteLine("User Default Language/Country: {0}", strCurrentLanguageCountry);

                //Get current region.
                strDefaultLanguageCountry = RegionInfo.CurrentRegion.EnglishName;

                //Report Default Language/Country 
                objStreamWriter.WriteLine("System Default Language/Country: {0}", strDefaultLanguageCountry);

                // Report the number of processors found in the System.
                strNumberOfProcessor = Environment.ProcessorCount.ToString();
                // ProcessorCount counts logical processors, so it can differ from the number of
                // Win32_Processor instances listed below, which are per socket.
                objStreamWriter.WriteLine("Number Of Processors: {0}", strNumberOfProcessor);

                // Report the process architecture.
                WqlObjectQuery queryArchitecture = new WqlObjectQuery("Select * from Win32_Processor");
                // A constructor never returns null, so this branch and the matching searcher check
                // cannot run. A real WMI failure throws into the outer catch instead.
                if (queryArchitecture == null)
                {
                    objStreamWriter.WriteLine("Processor Architecture: Can not be determined");
                }
                else
                {
                    ManagementObjectSearcher searcherArchitecture = new ManagementObjectSearcher(queryArchitecture);
                    if (searcherArchitecture == null)
                    {
                        objStreamWriter.WriteLine("Processor Architecture: Can not be determined");
                    }
                    else
                    {
                        int nProcessorCounter = 0;
                        foreach (ManagementObject managementObject in searcherArchitecture.Get())
                        {
                            // A missing or null Architecture property converts to 0 and is then
                            // reported as x86.
                            int nArchitecture = Convert.ToInt32(managementObject["Architecture"]);

                            // Report the processor architecture.
                            //Value	Description
                            //0	x86
                            //1	MIPS
                            //2	Alpha
                            //3	PowerPC
                            //6	ia64 (Itanium-based systems)
                            //9	x64 (AMD or Intel) 
                            //Refer to:
                            //http://msdn.microsoft.com/library/default.asp?url=/library/en-us/wmisdk/wmi/win32_processor.asp

                            switch (nArchitecture)
                            {
                                case 0:
                                    objStreamWriter.WriteLine("Processor {0} Architecture: Intel x86", nProcessorCounter.ToString());
                                    break;
                                case 1:
                                    objStreamWriter.WriteLine("Processor {0} Architecture: MIPS", nProcessorCounter.ToString());
                                    break;
                                case 2:
                                    objStreamWriter.WriteLine("Processor {0} Architecture: Alpha", nProcessorCounter.ToString());
                                    break;
                                case 3:
                                    objStreamWriter.WriteLine("Processor {0} Architecture: PowerPC", nProcessorCounter.ToString());
                                    break;
                                case 6:
                                    objStreamWriter.WriteLine("Processor {0} Architecture: Intel Itanium Processor Family (IPF)", nProcessorCounter.ToString());
                                    break;
                                case 9:
                                    objStreamWriter.WriteLine("Processor {0} Architecture: x64 (AMD or Intel)", nProcessorCounter.ToString());
                                    break;
                                default:
                                    objStreamWriter.WriteLine("Processor {0} Architecture: Non-Intel/Unknown", nProcessorCounter.ToString());
                                    // Codes 4, 5, 7 and 8 fall through to the default label along
                                    // with any truly unknown value.
                                    break;
                            }

                            //Additional information for Intel systems.
                            if (nArchitecture == 0)
                            {
                                // Declare structure and initialize.
                                CPU_INFO info = new CPU_INFO();

                                // Get the system information.
                                GetSystemInfo(ref info);

                                // Report the processor level.
                                strProcessorLevel = (info.dwProcessorLevel & 0xFFFFu).ToString();
                                // GetSystemInfo describes the whole machine, so on multi-socket
                                // x86 systems the same level is written once per processor
                                // instance.
                                switch (strProcessorLevel)
                                {
                                    case "3":
                                        objStreamWriter.WriteLine("Processor Level: Intel 386");
                                        break;
                                    case "4":
                                        objStreamWriter.WriteLine("Processor Level: Intel 486");
                                        break;
                                    case "5":
                                        objStreamWriter.WriteLine("Processor Level: Intel Pentium");
                                        break;
                                    case "6":
                                        objStreamWriter.WriteLine("Processor Level: Intel Pentium Pro/Pentium II/Pentium III");
                                        break;
                                    case "7":
                                        objStreamWriter.WriteLine("Processor Level: Intel Intel Itanium");
                                        break;
                                    case "15":
                                        objStreamWriter.WriteLine("Processor Level: Pentium 4 or Itanium 2 (IA-64)");
                                        break;
                                    default:
                                        objStreamWriter.WriteLine("Processor Level: Intel - Unknown");
                                        // The level is compared as a decimal string, so it must
                                        // match the exact ToString form, for example "15" and not
                                        // "0F".
                                        break;
                                }
                            }

                            // Increment process counter.
                            nProcessorCounter++;
                        }
                    }
                }

                //Get the working set.
                strPercentOfMemoryInUse = Environment.WorkingSet.ToString();
                
                //Report Percent of memory in use
                objStreamWriter.WriteLine("Percent of Memory in Use: {0}", strPercentOfMemoryInUse);

                //Report memory stats.

                //Declare variables where the information is stored.
                int dwTotalPhys = 0;
                // Win32_OperatingSystem reports these sizes in kilobytes, which is why they are
                // divided by 1024 below to get megabytes.
                int dwFreePhys = 0;
                int dwTotalPageFile = 0;
                int dwFreePageFile = 0;
                int dwTotalVirtual = 0;
                int dwFreeVirtual = 0;

                // Get information
                WqlObjectQuery queryMemory = new WqlObjectQuery("SELECT * FROM Win32_OperatingSystem");
                // If there were several instances, only the last one's values would be kept,
                // because the loop overwrites them.
                ManagementObjectSearcher searcherMemory = new ManagementObjectSearcher(queryMemory);

                // Gather each instance information.
                foreach (ManagementObject managementObject in searcherMemory.Get())
                {
                    // Convert.ToInt32 overflows above about 2 TB worth of kilobytes and throws,
                    // which aborts the rest of the report.
                    dwTotalPhys = Convert.ToInt32(managementObject["TotalVisibleMemorySize"]);
                    dwFreePhys = Convert.ToInt32(managementObject["FreePhysicalMemory"]);
                    dwTotalPageFile = Convert.ToInt32(managementObject["SizeStoredInPagingFiles"]);
                    dwFreePageFile = Convert.ToInt32(managementObject["FreeSpaceInPagingFiles"]);
                    dwTotalVirtual = Convert.ToInt32(managementObject["TotalVirtualMemorySize"]);
                    dwFreeVirtual = Convert.ToInt32(managementObject["FreeVirtualMemory"]);
                }

                // Report each instance information.

                //Physical Memory Total
                int nMegaTotalPhys = 0;

                //If we have almost 1024 megs of physical memory
                if ((int)(dwTotalPhys) >= 1024)
                {
                    // Integer division truncates, for example 8388000 kb / 1024 = 8191 mb. Values
                    // under 1024 kb show 0 mb.
                    nMegaTotalPhys = (int)(dwTotalPhys / 1024);
                }

                objStreamWriter.WriteLine("Physical Memory - Total: {0} mb, {1} kb", nMegaTotalPhys, dwTotalPhys);

                //Physical memory free
                int nMegaFreePhys = 0;

                //If we have almost 1024 megs of physical memory.
                if ((int)(dwFreePhys) >= 1024)
                {
                    nMegaFreePhys = (int)(dwFreePhys / 1024);
                }
                objStreamWriter.WriteLine("Physical Memory - Free: {0} mb, {1} kb", nMegaFreePhys, dwFreePhys);

                //Page file total.
                int nMegaTotalPageFile = 0;

                //If we have almost 1024 megs of page file
                if ((int)(dwTotalPageFile) >= 1024)
                {
                    nMegaTotalPageFile = (int)(dwTotalPageFile / 1024);
                }
                objStreamWriter.WriteLine("Paging File - Total: {0} mb, {1} kb", nMegaTotalPageFile, dwTotalPageFile);

                //Page file total free.
                int nMegaFreePageFile = 0;

                //If we have almost 1024 megs of page file free.
                if ((int)(dwFreePageFile) >= 1024)
                {
                    nMegaFreePageFile = (int)(dwFreePageFile / 1024);
                }
                objStreamWriter.WriteLine("Paging File - Free: {0} mb, {1} kb", nMegaFreePageFile, dwFreePageFile);

                //Virtual memory total.
                int nMegaTotalVirtual = 0;

                //If we have almost 1024 megs of virtual memory total.
                if ((int)(dwTotalVirtual) >= 1024)
                {
                    nMegaTotalVirtual = (int)(dwTotalVirtual / 1024);
                }
                objStreamWriter.WriteLine("Virtual Memory - Total: {0} mb, {1} kb", nMegaTotalVirtual, dwTotalVirtual);

                //Virtual memory free
                int nMegaFreeVirtual = 0;

                //If we have almost 1024 megs of virtual memory free.
                if ((int)(dwFreeVirtual) >= 1024)
                {
                    nMegaFreeVirtual = (int)(dwFreeVirtual / 1024);
                }
                objStreamWriter.WriteLine("Virtual Memory - Free: {0} mb, {1} kb", nMegaFreeVirtual, dwFreeVirtual);


                //Check to see if Excel is installed and if so then report the version.
                //This info is very handy because some computers (HP ) forced users to update
                //Office 2000 to office 2000 SR1.  For some reason they needed to update it to
                //fully function.
                string strReturn = null;
                // Looks up the "Excel.Application\CurVer" key under HKEY_CLASSES_ROOT. A return of
                // 0 means absent or unreadable.
                int nExcelVersion = GetOfficeAppVersion("Excel.Application", ref strReturn);

                //If excel is installed.
                if (nExcelVersion != 0)
                {
                    objStreamWriter.WriteLine("Excel Version: {0}", strReturn);
                }
                else
                {
                    objStreamWriter.WriteLine("Excel Version: Not Installed");
                }

                //Check to see if outlook is installed and if so then report the version.
                strReturn = null;
                int nOutlookVersion = GetOfficeAppVersion("Outlook.Application", ref strReturn);

                //If outlook is installed.
                if (nOutlookVersion != 0)
                {
                    objStreamWriter.WriteLine("Outlook Version: {0}", strReturn);
                }
                else
                {
                    objStreamWriter.WriteLine("Outlook Version: Not Installed");
                }

                //Check to see if AOL is installed and if so then report the version.
                strReturn = null;
                // Only a nonzero return counts as installed.
                int nAolVersion = GetAolVersion(ref strReturn);

                //If AOL is installed.
                if (nAolVersion != 0)
                {
                    objStreamWriter.WriteLine("Aol Version: {0}", strReturn);
                }
                else
                {
                    objStreamWriter.WriteLine("Aol Version: Not Installed");
                }

                //Check comctl32.dll version.
                strReturn = null;
                // The dll is reported only if it is already loaded in this process or loadable as
                // a managed assembly. Otherwise it shows as Unknown/Missing.
                if (GetDllVersion("comctl32.dll", ref strReturn))
                {
                    if (strReturn != null)
                    {
                        objStreamWriter.WriteLine("comctl32.dll Version: {0}", strReturn);
                    }
                    else
                    {
                        objStreamWriter.WriteLine("comctl32.dll Version: Unknown/Missing");
                    }
                }
                else
                //Print message that it is Unknown or missing.
                {
                    objStreamWriter.WriteLine("comctl32.dll Version: Unknown/Missing");
                }

                //Check msxml4.dll version.
                strReturn = null;
                if (GetDllVersion("msxml4.dll", ref strReturn))
                {
                    if (strReturn != null)
                    {
                        objStreamWriter.WriteLine("msxml4.dll Version: {0}", strReturn);
                    }
                    else
                    {
                        objStreamWriter.WriteLine("msxml4.dll Version: Unknown/Missing");
                    }
                }
                else
                //Print message that it is Unknown or missing.
                {
                    objStreamWriter.WriteLine("msxml4.dll Version: Unknown/Missing");
                }

                // The header text is written again as the closing separator for the report block.
                objStreamWriter.WriteLine("System Information\r\n---------------------\r\n");
            }

            //If there is any problem then catch it.
            catch (Exception ex)
            {
                // Any failure here stops the report partway through. Whatever was written before
                // the failure stays in the truncated file.
                Console.WriteLine("Error writing to error log" + ex.Message);
            }

            //If there is still an open stream then close it.
            if (objStreamWriter != null)
            {
                // Closing flushes the report to disk. Without it, everything written so far could
                // be lost.
                objStreamWriter.Close();
            }

            //If there is still an open file then close it.
            if (objFileStream != null)
            {
                objFileStream.Close();
            }
        }

        /// <summary>
        /// Gets the office application version.
        /// </summary>
        public static int  GetOfficeAppVersion(string strOfficeApp, ref string strOfficeVersion)
        {
            //This is office reg path. Normally it is "Excel.Application"
            string strRegistryPath = strOfficeApp + "\\CurVer\\";

            // Set the root key:
            RegistryKey objectRootKey = Registry.ClassesRoot;

            // Open sub key.
            RegistryKey myKey = objectRootKey.OpenSubKey(strRegistryPath);

            //If there was not reg entry because the app was never installed then return.
            if (myKey == null)
            {
                // A missing CurVer key means the ProgID is not registered. Callers rely on 0
                // meaning not installed.
                strOfficeVersion = null;
                return 0;
            }

            //Set the default value
            string strMyKey = null;

            //Declare office version.
            string strOfficeVersionNumber = null;

            // The opened registry key is never closed or disposed in this method.
            try
            {
                // Read the default value of the subkey.
                //The subkey value is like "Excel.Application.11"
                strMyKey = myKey.GetValue("").ToString();

                //If there is a value read then extract millor version number and return it.
                if (strMyKey != null)
                {
                    //Get the period position
                    int nPeriodPosition = strMyKey.LastIndexOf(".");

                    //Increment by one position since we wan to eleminated the ".".
                    nPeriodPosition++;

                    //Given the period location in the string like "Excel.Application.11"
                    //remove the rest of the string and return just "11"
                    strOfficeVersionNumber = strMyKey.Remove(0, nPeriodPosition);
                    
                }
            }

            //If there is any problem then set excel version AS 0 so that that app says that Excel
            //is not installed even when actually it is installed.  This error trap handls this case.
            //This occures on the HP computers.

            //An exception will be thrown if there is an error reading the subkey.
            catch
            {
                // A missing default value makes ToString throw, so this path is taken. Its "0"
                // converts to 0, which callers treat as not installed.
                strOfficeVersionNumber = "0";
            }

            //Declera the office ID.
            int nOfficeVersionID;

            // Report the information collected.

            //Convert to final data type to report.
            nOfficeVersionID = System.Convert.ToInt32(strOfficeVersionNumber);

            //Report the information if the installed major version is matched with each of the following known values.
            switch (nOfficeVersionID)
            {
                // The number used is the text after the last '.', for example
                // "Excel.Application.11" gives 11. If there is no '.', LastIndexOf returns -1, the
                // increment makes it 0, and the whole string is kept. That value then fails
                // Convert.ToInt32 outside the try and throws.
                case 6:
                    strOfficeVersion = "Office 95";
                    break;
                case 8:
                    strOfficeVersion = "Office 97";
                    break;
                case 9:
                    strOfficeVersion = "Office 2000";
                    break;
                case 10:
                    strOfficeVersion = "Office 2002";
                    break;
                case 11:
                    strOfficeVersion = "Office 2003";
                    break;
                case 12:
                    strOfficeVersion = "Office 2007";
                    break;
                default:
                    // Negative or unlisted numbers at 12 or below, such as 7, are reported as
                    // "Unknown n".
                    if ((int)(nOfficeVersionID) > 12)
                    {
                        strOfficeVersion = "Greater than Office 2007";
                    }
                    else
                    {
                        strOfficeVersion = "Unknown " + strOfficeVersionNumber;
                    }
                    break;
            }
            // A nonzero return signals installed to ReportSystemInfo, even for unknown version
            // numbers.
            return nOfficeVersionID;
        }

        /// <summary>
        /// Gets the aol version.
        /// </summary>
        public static int GetAolVersion(ref string strAolVersion)
        {
            //Set return value to zero meaning we will assume Aol is not installed.
            int nAolVersion = 0;

            // Set the root key:
            RegistryKey objectRootKey = Registry.LocalMachine;

            // Access the subkey.
            RegistryKey objectSubKey = objectRootKey.OpenSubKey("SOFTWARE\\America Online\\America Online\\CurrentVersion");

            //If there was not reg entry because the app was never installed then return.
            if (objectSubKey == null)
            {
                // The absent key is the only case that clears the output string.
                strAolVersion = null;
                return 0;
            }
            // The result starts at 0 and is never set to anything else, so this method always
            // returns 0 and ReportSystemInfo always prints "Not Installed".
            try
            {
                //Declare AoL value name.
                string strAolValueName = "AppPath";

                //Get Aol assembly path.
                string strAssemblyPath = (string)objectSubKey.GetValue(strAolValueName) + "\\aol.exe";

                // LoadFrom loads the file into this process and throws if it is not a managed
                // assembly. The catch below absorbs that.
                Assembly assemlby = null;

                // Load the assembly using the absolute path.
                assemlby = Assembly.LoadFrom(strAssemblyPath);

                //If Aol obkect is valid.
                if (assemlby  != null)
                {
                    // Get the assembly from the DLL and get the version.
                    strAolVersion = assemlby.GetName().Version.ToString();
                }
                else
                //Aol is not installed.
                {
                    nAolVersion = 0;
                }

                //Check version.
                if (strAolVersion == null)
                {
                    nAolVersion = 0;
                }
            }
            //If there is any problem then set Aol version AS 0 so that that app says that Aol
            //is not installed even when actually it is installed.  This error trap handls this case.
            catch
            {
                // Load failures keep the result at 0. The output string keeps whatever value it
                // had before.
                nAolVersion = 0;
            }
            return nAolVersion;
        }

        /// <summary>
        /// Gets the dll version.
        /// </summary>
        public static bool GetDllVersion(string strDllName, ref string strDllVersion)
        {
            //Declare return value.
            bool bFound = false;

            //Get the process
            Process prcProcess = Process.GetCurrentProcess();

            // Modules is read from the current process, so only DLLs already loaded here are found
            // on this path.
            try
            {
                //First try to get the version from the module.
                foreach (ProcessModule moduleCurrent in prcProcess.Modules)
                {
                    //If the dll is found then get the version information and return.
                    if (strDllName == moduleCurrent.ModuleName)
                    {
                        // The module name comparison is case-sensitive, so "COMCTL32.DLL" would
                        // not match "comctl32.dll". A module with no version resource gives a null
                        // FileVersion, and calling ToString on it throws into the catch.
                        strDllVersion = moduleCurrent.FileVersionInfo.FileVersion.ToString();
                        bFound = true;
                        break;
                    }
                }
                //If we didn't find the file then try to get it from the assembly.
                if (!bFound)
                {
                    //First load the assemly.
                    Assembly assemblyCommonControls = Assembly.Load(strDllName);

                    // Assembly.Load treats the argument as an assembly display name. A native DLL
                    // name throws here and the result becomes false.
                    strDllVersion = assemblyCommonControls.GetName().Version.ToString();

                    if (strDllVersion != null)
                    {
                        bFound = true;
                    }
                }
            }
            catch
            {
                // Any failure reports not found. The output string may already hold a value from
                // the module loop.
                bFound = false;
            }

            //Close the process if it is currently open.
            if (prcProcess != null)
            {
                // Close releases this Process object's resources and does not end the running
                // process.
                prcProcess.Close();
                prcProcess = null;
            }
            return bFound;
        }
	}
}

namespace Welridex
{
	// The same error reporter under the name 006 and 013 call it by.
	public class CSReportError : Telranix.AddressBook.CommonUtil.CSReportError
	{
	}
}
