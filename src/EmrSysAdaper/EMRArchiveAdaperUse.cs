using System;
using System.Configuration;
using System.IO;
using ELBEREX.EmrSysCom;

namespace ELBEREX.EmrSysAdaper
{
    /// <summary>
    /// Moves record files between the archive (the folder that setting EmrArchivePath names, one
    /// folder a patient) and the local temp file. The arguments are {0, file name, patient id}.
    /// </summary>
    public class EMRArchiveAdaperUse
    {
        private static string getArchiveFileName(object[] args)
        {
            return Path.Combine(ConfigurationManager.AppSettings["EmrArchivePath"], args[2].ToString(), args[1].ToString());
        }

        public static bool retrieveEmrFile(object[] args)
        {
            return copyFile(getArchiveFileName(args), EmrSysPubVar.getTempFileFullName());
        }

        public static bool storageEmrFile(object[] args)
        {
            return copyFile(EmrSysPubVar.getTempFileFullName(), getArchiveFileName(args));
        }

        private static bool copyFile(string strSource, string strTarget)
        {
            try
            {
                File.Copy(strSource, strTarget, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
