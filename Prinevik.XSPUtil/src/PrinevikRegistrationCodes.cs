/*
 * Issues, stores and checks registration codes for the application. getRegistrationCode derives a
 * 12-character code from a user name and a machine id, with separate evaluation and full variants.
 * The check methods regenerate that code and compare it field by field with saved data.
 * getRegistrationData and saveDetails read and write that data in the application's subkey under
 * HKEY_LOCAL_MACHINE\Software, and saveDetails also writes a licence file and the file
 * association. Results are recorded as flags on the shared PrinevikData.the object, so later code
 * reads them from there rather than from return values alone.
 */
using System;
using System.Web;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace Prinevik.XSPUtil
{
    /// <summary>
    /// Has only static members; callers use the class name and never create an instance.
    /// </summary>
    public abstract class PrinevikRegistrationCodes
    {
        /// <summary>
        /// Encrypted licence-file contents. saveDetails passes one of the two through
        /// PrinevikData.DecryptMD5, choosing by whether the saved details match the evaluation
        /// code.
        /// </summary>
        private const string EVAL_KEY = "Dt+mBXOaUG2krQ8aNwUl9lmJPN4bKfgwF8uZ3COMDM0=";
        private const string FULL_KEY = "O1ArVgws9U2/xMllEhdxXfgLg4E75j0a9Vh6R/uV14Y=";

        /// <summary>
        /// Retrieves a registration code for Username using this machine's configuration. 
        /// </summary>
        public static PrinevikRegistrationData getRegistrationCode(string username, string machineId, bool Eval)
        {
            // Holds 72 characters. The largest modulus below is 68, so every index taken from it
            // stays in range.
            char[] chars = @"ABCDEFGHIJKLMNOPQRSTUVWXYZ01234567890123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            // Full-licence moduli. The Eval branch swaps in a different set, so the same machine
            // gets a different first block for an evaluation code.
            int iModCount1 = 25;
            int iModCount3 = 35;
            int iModCount5 = 55;
            int iModCount7 = 68;
            if (Eval)
            {
                iModCount1 = 23;
                iModCount3 = 27;
                iModCount5 = 65;
                iModCount7 = 54;
            }
            // Made non-negative so the modulo results below index the table from zero.
            int machineHash = machineId.GetHashCode();
            if (machineHash < 0)
                machineHash = -machineHash;
            // Builds the first 4-character block from the machine hash. Example: with a hash of
            // 100 and full moduli, the indexes are 100%25=0, 100%35=30, 100%55=45 and 100%68=32.
            int ind = machineHash % iModCount1;
            string code = chars[ind].ToString();
            ind = machineHash % iModCount3;
            code += chars[ind];
            ind = machineHash % iModCount5;
            code += chars[ind];
            ind = machineHash % iModCount7;
            code += chars[ind];
            // In evaluation mode the machine block is mixed into the user-name hash, so the last
            // eight characters also depend on the machine.
            int usernameHash = username.GetHashCode();
            if (Eval)
                usernameHash = (username + code).GetHashCode();
            if (usernameHash < 0)
                usernameHash = -usernameHash;
            // Takes the hash's decimal digits and keeps at most eight of them. Shorter keys are
            // padded by the loop below.
            string key = usernameHash.ToString();
            if (key.Length > 8)
                key = key.Substring(0, 8);
            while (key.Length < 8)
            {
                // Here ^ is exclusive-or, not a power. Example: a hash of 12345 gives a 5-digit
                // key, so (0+5)^2=7 and chars[7] is appended. At length 6, (3+6)^2=11 and
                // chars[11] is appended.
                ind = (usernameHash % key.Length + key.Length) ^ 2;
                ind = ind % iModCount3; // let it use lots of letters from 3rd chunk to fill it out
                key += chars[ind];
            }
            // Splits the 8-character key into the second and third 4-character blocks.
            string code2 = key.Substring(0, 4);
            string code3 = key.Substring(4);

            return new PrinevikRegistrationData(username, code, code2, code3);
        }

        /// <summary>
        /// Determins if the saved registration has a valid key.
        /// </summary>
        public static bool isValidRegistration()
        {
            // Checks the saved registration against this machine's name. Any exception is reported
            // as not registered.
            try
            {
                return isValidRegistration(getRegistrationData(), System.Environment.MachineName);
            }
            catch(Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Retrieves the active saved registration key.
        /// </summary>
        /// <returns>
        /// Returns the retrieved registration data.</returns>
        public static PrinevikRegistrationData getRegistrationData()
        {
            try
            {
                // If the subkey does not exist, OpenSubKey returns null and the next call throws.
                // The catch below then returns data with a null user name, which the check methods
                // treat as invalid.
                RegistryKey LocalMachine = Registry.LocalMachine;
                RegistryKey Software = LocalMachine.OpenSubKey("Software\\Selrelio Ltd\\" + PrinevikData.AppName);

                string License = (string)Software.GetValue("LicenceKey");
                string registeredUser = (string)Software.GetValue("RegisteredUser");

                Assembly ca = System.Reflection.Assembly.GetExecutingAssembly();
                AssemblyName an = ca.GetName();
                string currentVersion =
                    String.Format("{0:D}.{1:D2}",
                    an.Version.Major, an.Version.Minor);

                Software.Close();
                // Records the registered user on the shared data object as a side effect of
                // reading.
                PrinevikData.the.RegisteredEmail = registeredUser;

                // A fixed set of registered addresses marks the copy as a staff copy. The flag is
                // only ever set here, never cleared.
                if (registeredUser == "staff1@mail.example" ||
                    registeredUser == "staff2@mail.example" ||
                    registeredUser == "staff3@mail.example" ||
                    registeredUser == "staff4@mail.example")
                {
                    PrinevikData.the.IsStaffCopy = true;
                }

                // The stored licence string is split back into three 4-character blocks by the
                // two-argument constructor.
                return new PrinevikRegistrationData(registeredUser, License);
            }
            catch (Exception ex)
            {
                return new PrinevikRegistrationData(null);
            }
        }

        /// <summary>
        /// Gets a previously saved version number in registry. Returns "Unknown" on exception.
        /// </summary>
        public static string getVersion()
        {
            // The first successful lookup is cached in AppVersion, so the registry and assembly
            // are read only once per run.
            if (PrinevikData.the.AppVersion.Length > 0)
                return PrinevikData.the.AppVersion;

            try
            {
                RegistryKey LocalMachine = Registry.LocalMachine;
                RegistryKey Software = LocalMachine.OpenSubKey("Software\\Selrelio Ltd\\" + PrinevikData.AppName);

                string Version = (string)Software.GetValue("Version");
                Software.Close();

                if (Version != null && Version.Length > 0)
                {
                    PrinevikData.the.AppVersion = Version;
                    return Version;
                }
                else
                {
                    // Falls back to the assembly version when the registry has none. Minor is
                    // padded to two digits, so version 3.5 becomes "3.05".
                    Assembly ca = System.Reflection.Assembly.GetExecutingAssembly();
                    AssemblyName an = ca.GetName();
                    PrinevikData.the.AppVersion =
                        String.Format("{0:D}.{1:D2}",
                        an.Version.Major, an.Version.Minor);
                    return PrinevikData.the.AppVersion;
                }
            }
            catch (Exception ex)
            {
                return "Unknown";
            }
        }

        /// <summary>
        /// Saves registration data to the registry. Sets the license key file. Sets the file association.
        /// </summary>
        public static void saveDetails(PrinevikRegistrationData details, string executablePath)
        {
            // Registry errors in this block are swallowed. The licence file and the file
            // association below are still written.
            try
            {
                RegistryKey LocalMachine = Registry.LocalMachine;
                // For each level, CreateSubKey is tried first and OpenSubKey for writing is the
                // fallback, so an existing key is reused.
                RegistryKey Software = LocalMachine.OpenSubKey("Software", true);

                try
                {
                    Software = Software.CreateSubKey("Selrelio Ltd");
                }
                catch (Exception ex)
                {
                    Software = Software.OpenSubKey("Selrelio Ltd", true);
                }

                try
                {
                    Software = Software.CreateSubKey(PrinevikData.AppName);
                }
                catch (Exception ex)
                {
                    Software = Software.OpenSubKey(PrinevikData.AppName, true);
                }

                // The three blocks are stored with no separators, as 12 characters, which is the
                // form getRegistrationData reads back.
                Software.SetValue("LicenceKey", details.Code1 + details.Code2 + details.Code3);
                Software.SetValue("RegisteredUser", details.Username);
                Software.Close();
            }
            catch (Exception ex)
            {
            }

            // The licence file goes into the current directory and is overwritten. This part is
            // not wrapped in a try, so file errors reach the caller.
            using (StreamWriter sw = new StreamWriter(System.Environment.CurrentDirectory + @"\Prinevik.XSitePro.frmMain.lic", false))
            {
                // The evaluation test uses this machine's name, so details made for another
                // machine fall into the full branch.
                if (isEvaluation(details))
                {
                    sw.WriteLine(PrinevikData.DecryptMD5(PrinevikRegistrationCodes.EVAL_KEY));
                    PrinevikData.the.IsEvaluation = true;
                    PrinevikData.the.RegisteredEmail = details.Username;
                }
                else
                {
                    sw.WriteLine(PrinevikData.DecryptMD5(PrinevikRegistrationCodes.FULL_KEY));
                    PrinevikData.the.RegisteredEmail = details.Username;
                    PrinevikData.the.IsEvaluation = false;
                    // Only a full registration notifies the main form.
                    PrinevikData.the.TheMainForm.justPurchased();
                }
            }

            // Runs last, after both the registry and the file have been written.
            setFileAssociation(executablePath);
        }

        /// <summary>
        /// Sets the fileassociation in the registry.
        /// </summary>
        public static void setFileAssociation(string executablePath)
        {
            try
            {
                // Maps the .xse extension to a program id and gives that id a display name. The
                // icon is taken as index 0 of the executable. All failures are ignored.
                RegistryKey HKCR = Registry.ClassesRoot;
                RegistryKey extension = HKCR.CreateSubKey(".xse");
                extension.SetValue("", "XSiteProExport");
                RegistryKey associations = HKCR.CreateSubKey("XSiteProExport");
                associations.SetValue("", "XSitePro Export");
                RegistryKey defIcon = associations.CreateSubKey("DefaultIcon");
                defIcon.SetValue("", executablePath + ",0");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Checks the details against the static eval registration key for this machine.
        /// Returns false on exception.
        /// </summary>
        public static bool isEvaluation(PrinevikRegistrationData details)
        {
            try
            {
                // An empty or null user name is never an evaluation. Otherwise every field must
                // equal the regenerated evaluation code.
                if (details.Username == null || details.Username.Length == 0)
                    return false;

                PrinevikRegistrationData evalReg = PrinevikRegistrationCodes.getRegistrationCode(
                    details.Username, System.Environment.MachineName, true);
                return evalReg.Username == details.Username &&
                    evalReg.Code1 == details.Code1 &&
                    evalReg.Code2 == details.Code2 &&
                    evalReg.Code3 == details.Code3;

            }
            catch (Exception ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Checks the details against the static reg key for the given machine.
        /// Returns false on exception.
        /// </summary>
        public static bool isValidRegistration(PrinevikRegistrationData details, string machineName)
        {
            try
            {
                // The full code is tried before the evaluation code. A match on the first sets
                // PowerPackEnabled, and a match on the second sets IsEvaluation instead. Neither
                // flag is cleared when nothing matches.
                if (details.Username == null || details.Username.Length == 0)
                    return false;

                PrinevikRegistrationData iPowerCMSReg = PrinevikRegistrationCodes.getRegistrationCode(
                    details.Username, machineName, false);
                if (iPowerCMSReg.Username == details.Username &&
                    iPowerCMSReg.Code1 == details.Code1 &&
                    iPowerCMSReg.Code2 == details.Code2 &&
                    iPowerCMSReg.Code3 == details.Code3)
                {
                    PrinevikData.the.PowerPackEnabled = true;
                    return true;
                }

                PrinevikRegistrationData evalReg = PrinevikRegistrationCodes.getRegistrationCode(
                    details.Username, machineName, true);
                if (evalReg.Username == details.Username &&
                    evalReg.Code1 == details.Code1 &&
                    evalReg.Code2 == details.Code2 &&
                    evalReg.Code3 == details.Code3)
                {
                    PrinevikData.the.IsEvaluation = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
            }
            return false;
        }
    }
}
