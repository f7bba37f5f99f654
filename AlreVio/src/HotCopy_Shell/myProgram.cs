using System;

namespace HotCopy_Shell
{
	/// <summary>
	/// Summary description for myProgram.
	/// </summary>
	public class myProgram
	{
		public string Source = "";
      private string MultiSource="";
		public string Destination = "";
		public string Servername = "";
		public string Nettype = "";
		public string Dbtest = "";
		public bool Consistencycheck = false;
		public bool OSAuthentication = false;
		public string[] MultipleDatabaseFiles;
		public string UserID = "";
		public string Password = "";
		public string Description = "";
		public string Email = "";
      public string ProgramFolder;
		public string[] GetDatabaseFiles()
		{
			return MultipleDatabaseFiles;
     }

		public string LoadLastRun()
		{
			string FileLine;
			string LogLine = "";
         string CurrDir;
         string ErrMsg="";
         CurrDir = System.Environment.CurrentDirectory;
         //Get last log line
			try
			{
				System.IO.StreamReader SR= new System.IO.StreamReader(CurrDir + "\\HSC.log", System.Text.Encoding.Default);
				while((FileLine = SR.ReadLine()) != null)
				{
					LogLine = FileLine;
				}
            SR.Close();
				//Split the last line and load values for display
				System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(";");
				string[] logparts = r.Split(LogLine);
            string PassTmp="";
            string RealPassword="";
            Source = logparts[1];
            if(Source.Contains("+"))
            {
               System.Text.RegularExpressions.Regex r1 = new System.Text.RegularExpressions.Regex("&");
               string[] arr = r1.Split(Source.Replace("+","&"));
               arr.CopyTo(MultipleDatabaseFiles,0);
            }
            Destination = logparts[2];
				Servername = logparts[3];
				Nettype = logparts[4];
				Dbtest = logparts[5];
				if(logparts[6]=="True")
				{
					Consistencycheck=true;
				}
				else
				{
					Consistencycheck=false;
				}
				if(logparts[7]=="True")
				{
					OSAuthentication=true;
				}
				else
				{
					OSAuthentication=false;
				}
				UserID = logparts[8];
            PassTmp = logparts[9];
            if(PassTmp != "unsaved")
            {
               string passphrase = CurrDir;
               string saltvalue = System.Environment.MachineName;
               string hashalgorithm = "SHA1";
               int passwordIterations = 2;
               string initVector = "@1B2c3D4e5F6g7H8";
               int keysize = 256;
               try
               {
                  RealPassword = Fuzzy.Decrypt(PassTmp,passphrase,saltvalue,hashalgorithm,passwordIterations,initVector,keysize);
               }
               catch
               {
                  ErrMsg="Unable to read password!";
               }
            }
				Password = RealPassword;
				Description = logparts[10];
				Email = logparts[11];
         }
         catch
         {
            ErrMsg="Unable to load log-file";
         }
         finally
         {
            if (Dbtest == "")
            {
               Dbtest = "none";
            }
            if (Nettype == "")
            {
               Nettype = "TCP/IP";
            }
         }
         return ErrMsg;
		}

		public string ExecuteHotCopy(string DateText, string TimeText, string Source, string Destination, string Servername,
			string Nettype, string Dbtest, bool Consistencycheck, bool OSAuthentication, string UserID,
			string Password, string Description, string Email)
		{
			//Local variables
			string results = "";
			//Read Windows Event Log
			string EventLog = "";
			//Encrypt password for logfile
			string passphrase = ProgramFolder;
			string saltvalue = System.Environment.MachineName;
			string hashalgorithm = "SHA1";
			int passwordIterations = 2;
			string initVector = "@1B2c3D4e5F6g7H8";
			int keysize = 256;
			string TmpPass="";
			TmpPass = Fuzzy.Encrypt(Password, passphrase, saltvalue, hashalgorithm,
				passwordIterations, initVector, keysize);
			try
			{
				//Create Process
				System.Diagnostics.Process ExecProc= new System.Diagnostics.Process();
				//Enable event handling
				ExecProc.EnableRaisingEvents = true;
				//Advanced start
				//run hotcopy
				ExecProc.StartInfo.FileName = ProgramFolder + "\\hotcopy.exe";
				ExecProc.StartInfo.Arguments = BuildCommand(Source, Destination, Servername,
					Nettype, Dbtest, Consistencycheck, OSAuthentication, UserID, Password, Description, Email);
				ExecProc.Start();
				//Wait for process to exit
				ExecProc.WaitForExit();

				//Create logfile entry
				//First create a string with source db file(s)
            if (MultipleDatabaseFiles[0]== null | MultipleDatabaseFiles[0]=="")
          {
             MultiSource=Source;
          }
          else
          {
				MultiSource = "";
				bool A;
				A = true;
				foreach(string s in MultipleDatabaseFiles)
				{
					if(s!=""&s!=null)
               {
                  if (!A)
                  {
                     MultiSource += "+";
                  }
                  A = false;
						MultiSource += s;
               }
				}
				}
				System.IO.StreamWriter SW = new System.IO.StreamWriter(ProgramFolder + "\\HSC.log",true,System.Text.Encoding.Default);
				SW.WriteLine("{0} {1}",DateTime.Now.ToShortDateString(),System.DateTime.Now.ToShortTimeString()
					+ ";" + MultiSource + ";" + Destination + ";" + Servername + ";" + Nettype + ";" + Dbtest + ";" + Consistencycheck.ToString() + ";" +
					OSAuthentication.ToString() + ";" + UserID + ";" + TmpPass +
					";" + Description + ";" + Email);
				SW.Close();
				//Read HotCopy entry from Windows eventlog
            System.Diagnostics.EventLog WindowsEventLog = new System.Diagnostics.EventLog();
				//Set the log to read from
				WindowsEventLog.Log = "Application";
				//Do we have anuthing in the log
				if(WindowsEventLog.Entries.Count>0)
				{
					//Read through the log
					//We can't go backwards
					//and we need to to this to find most current log entry
					//We look at the latest one from the HC process
					//based on the source entry in the log
					//Entries seem to be NOT sequential
					//meaning they don't have a proper order
					foreach(System.Diagnostics.EventLogEntry LogEntry in WindowsEventLog.Entries)
					{
						if(LogEntry.Source == "HotCopy")
						{
							EventLog = LogEntry.Message;
						}
					}
					//We need to get rid of the event (if container) provider line
               //We need to adjust the string so that it can be displayed in a
               //textbox without crlf's showing up
               char TAB='\t';
               char LF = '\n';
               char CR = '\r';
               string Offset;
               Offset="Backup started";
               System.Text.RegularExpressions.Regex Rc = new System.Text.RegularExpressions.Regex(Offset);
               string[] Offsetparts = Rc.Split(EventLog);
					EventLog = Offset + Offsetparts[1];
               //Array for logline text (box 1)
               char[] Linearray = EventLog.ToCharArray();
               //Count entries in array
               int ByteCount = Linearray.GetLength(0)*2;
               //Create array for final, padded text (box 1)
               char[] CharText = new Char[ByteCount];
               //Counter for pad-loop
               int count = 0;
               //Offset
               int Offset2=0;
               //Loop through text and pad
               foreach(char A in Linearray)
               {
                  if (A==TAB)
                  {
                     CharText[count+Offset2]=CR;
                     CharText[count+Offset2+1]=LF;
                     Offset2=Offset2+1;
                  }
                  else
                  {
                     if(A==CR)
                     {
                        CharText[count+Offset2]=Linearray[count];
                        CharText[count+Offset2+1]=LF;
                        Offset2=Offset2+1;
                     }
                     else
                     {
                        if(A==LF)
                        {
                           Offset2=Offset2-1;
                        }
                        else
                        {
                           CharText[count+Offset2]=Linearray[count];
                        }
                     }
                  }
                  count=count+1;
               }
               //Create string for display
               EventLog=new string(CharText);
				}
            else
            {
               EventLog = "There are no entries in the log.";
            }
            results = EventLog;
			}
			catch(Exception ex)
			{
				results = ex.Message.ToString() + ex.StackTrace.ToString();
			}
			return results;
		}

		public string BuildCommand(string Source, string Destination, string Servername,
			string Nettype, string Dbtest, bool Consistencycheck, bool OSAuthentication, string UserID,
			string Password, string Description, string Email)
		{
			//Build hostcopy command string from our parameters
			//Local variables
			string mycommand;
			//Add source - check if we have multiple sources
         if (MultipleDatabaseFiles[1] == null | MultipleDatabaseFiles[1] == "")
         {
            //Single source
            mycommand = "source=\"" + Source + "\" ";
         }
            else
            {
            //Multiple sources
            mycommand = "source=";
               MultiSource = "";
					foreach(string s in MultipleDatabaseFiles)
					{
						if(s!=""&s!=null)
						{
							mycommand = mycommand + "\"" + s + "\" ";
						}
					}
				}
				//Add destination
				mycommand = mycommand + "destination=\"" + Destination + "\"";
				//Check if we have a servername (gbak -se)
				if(Servername!="")
				{
					mycommand = mycommand + " servername=" + Servername;
					//Check net type
					if(Nettype=="TCP/IP")
					{
						mycommand = mycommand + " nettype=tcp";
					}
					if(Nettype=="NetBIOS")
					{
						mycommand = mycommand + " nettype=netb";
					}
				}
				//Check CC
				if(Consistencycheck==true)
				{
					mycommand = mycommand + " cc=yes";
				}
				//Check email
				if(Email!="")
				{
					mycommand = mycommand + " email=" + Email;
				}
            //Check description
            if(Description!="")
            {
               mycommand = mycommand + " description=\"" + Description + "\"";
            }
            //Check autnetication type, OS or other
				if(OSAuthentication==false)
				{
					if(UserID!="")
					{
						mycommand = mycommand + " user=" + UserID;
					}
					if(Password!="")
					{
						mycommand = mycommand + " password=" + Password;
					}
				}
				else
				{
					mycommand = mycommand + " osauthentication=yes";
				}
				//Check for Firebird test
				if(Dbtest!="none")
				{
					mycommand = mycommand + " dbtest=" + Dbtest;
				}
				//Finished
				return mycommand;
		}

		public string PickSource()
		{
			System.Windows.Forms.OpenFileDialog SourceFile= new System.Windows.Forms.OpenFileDialog();
			SourceFile.Filter = "Database Files (*.fdb)|*.fdb";
			SourceFile.Title="Pick source database";
			if(SourceFile.ShowDialog()==System.Windows.Forms.DialogResult.OK)
			{
				//If we use multi-source get rid of old values before sending new one
				int count = 0;
				foreach(string s in MultipleDatabaseFiles)
				{
					MultipleDatabaseFiles[count]="";
					count=count+1;
				}
				return SourceFile.FileName;
			}
         return "";
		}
	}
}
