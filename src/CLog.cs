/*
 * Appends timestamped messages to an error log and an info log whose paths come from init. Until
 * init runs, or while a path is null or empty, that log is skipped. Each write first lets
 * checkFile move an oversized file to a single .bak copy, then opens the file, appends a dashed
 * time header and the message, and closes it. Every failure is swallowed, so logging never throws
 * to its caller.
 */
using System;
using System.IO;

namespace ZALLARIX
{
   public static class CLog
   {

      private static string myErrPath = null;
      private static string myInfoPath = null;


      public static void init(string _errorPath, string _infoPath)
      {
         myErrPath = _errorPath;
         myInfoPath = _infoPath;
         // Both logs get a start marker at once, which also runs a first size check on each file.
         logError("STARTING...");
         logInfo("STARTING...");
      }


      public static void logError(string _msg)
      {
         try {
            if (myErrPath != null && myErrPath.Length > 0) {
               lock (myErrPath)
               {
                  // The size check runs before the file is opened, so once the old file passes the
                  // limit the new entry lands in a fresh file.
                  checkFile(myErrPath);
                  StreamWriter _sw = File.AppendText(myErrPath);
                  try
                  {
                     _sw.WriteLine("---------- " + DateTime.Now.ToString());
                     _sw.WriteLine(_msg);
                  }
                  finally
                  {
                     _sw.Close();
                  }
               }
            }
         }
         catch { }
      }


      public static void logInfo(string _msg)
      {
         try {
            if (myInfoPath != null && myInfoPath.Length > 0) {
               lock (myInfoPath)
               {
                  checkFile(myInfoPath);
                  StreamWriter _sw = File.AppendText(myInfoPath);
                  try
                  {
                     _sw.WriteLine("---------- " + DateTime.Now.ToString());
                     _sw.WriteLine(_msg);
                  }
                  finally
                  {
                     _sw.Close();
                  }
               }
            }
         }
         catch { }
      }

      private static void checkFile(string _path)
      {
         try {
            if (File.Exists(_path))
            {
               FileInfo _fi = new FileInfo(_path);
               if (_fi.Length > 500000) // 500 KB
               {
                  // Only one backup is kept: the previous .bak is deleted so the move cannot fail
                  // on an existing target.
                  if (File.Exists(_path + ".bak"))
                  {
                     File.Delete(_path + ".bak");
                  }
                  File.Move(_path, _path + ".bak");
               }
            }
         }
         catch { }
      }
   }
}
