/*
 * Makes default names for new documents as prefix, number and suffix, such as "Document1.ssg". The
 * number is 1 when this is the only running process of its name, and otherwise the registry count
 * plus one. getName writes the number back under LocalMachine, so regKeyRoot and regKeyNum must be
 * set before it is called.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
namespace SlideStudio {
	public class DocNamePlant 
	{
        private static string regKeyNum = null;
        public static string RegKeyNum
        {
          set {regKeyNum = value;}
        }
        private static string regKeyRoot = null;
        public static string RegKeyRoot
        {
			set { regKeyRoot = value; }
        }
        private static string docPrefix = "Document";
		public static string DocPrefix
        {
			set { docPrefix = value; }
        }
        private static string docSuffix = ".ssg";
		public static string DocSuffix
        {
			set { docSuffix = value; }
        }
		
		/// <summary>
		/// Returns 1 when the key cannot be opened, or when the value is missing or not an int,
		/// since any error from the read or the cast is swallowed.
		/// </summary>
		private static int ReadNum()
		{
			int iTmp=1;
            // Opened for reading only, which needs no elevated rights under LocalMachine.
            RegistryKey regpLocm = Registry.LocalMachine.OpenSubKey(regKeyRoot);
            if(regpLocm != null)
			{
				try
				{
					iTmp = (int)regpLocm.GetValue(regKeyNum);
				}
				catch
				{
				}
				regpLocm.Close();
            }
			return iTmp;
		}

		/// <summary>
		/// Creates the key if it is missing; access errors are passed up to getName.
		/// </summary>
		private static void WriteNum(int num)
		{
            RegistryKey regpLocm = Registry.LocalMachine.OpenSubKey(regKeyRoot,true);
            if(regpLocm == null)
            {
                regpLocm = Registry.LocalMachine.CreateSubKey(regKeyRoot);
            }
			regpLocm.SetValue(regKeyNum , num);
			regpLocm.Close();
		}


 		private static int GetProcesses()
		{
			return Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length;
		}

		public static String getName()
		{
			int iNum;

			// Example: with two copies running and 3 stored, the name is Document4.ssg and 4 is
			// stored.
			if(GetProcesses() == 1)
			{
				iNum= 1;
			}
			else
			{
				iNum= ReadNum() + 1 ;
			}

			// Without the rights to write under LocalMachine the number is not stored, and the
			// name is made all the same.
			try
			{
				WriteNum(iNum);
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}

			return docPrefix + iNum.ToString() + docSuffix;
        }

		private static readonly DocNamePlant inst = new DocNamePlant();
	}
}
