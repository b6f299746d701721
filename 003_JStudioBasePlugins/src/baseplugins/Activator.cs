/*
 * Handles activation codes tied to the current Windows user. The request code is the upper-case
 * hex SHA-1 of the user's login name. activate accepts a code only if it equals the hex SHA-1 of
 * that request code followed by a fixed suffix, then saves it to a text file in the common
 * application data folder, falling back to the user's folder. getSavedActivationCode reads from
 * the same two places in the same order, and isActivated returns true without consulting the saved
 * code.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security;
using System.Windows.Forms;
using System.Security.Principal;

namespace baseplugins
{
    class Activator
    {
        public static string getRequestCode()
        {
            return getUniquePCID();
        }

        public static bool isActivated()
        {
            return true;
        }

        public static bool activate(string strActivationCode)
        {
            string strRequestCode = getRequestCode();
            // The check recomputes the request code from the current user, so a code made for
            // another login name fails; nothing is saved on failure.
            if (isActivationCodeValid(strRequestCode, strActivationCode))
            {
                saveActivationCode(strActivationCode);

                return true;
            }

            return false;
        }

        public static string getSavedActivationCode()
        {
            // Try the global application data folder first
            try
            {
                string strFilename = Application.CommonAppDataPath + Path.DirectorySeparatorChar + "jstudiorc.txt";
                // The file content is returned exactly as read, untrimmed. An empty string is
                // returned when neither file can be read.
                string strActivationCode = File.ReadAllText(strFilename);

                return strActivationCode;
            }
            catch (Exception) { }

            // Try current user's application data folder
            try
            {
                string strFilename = Application.UserAppDataPath + Path.DirectorySeparatorChar + "jstudiorc.txt";
                string strActivationCode = File.ReadAllText(strFilename);

                return strActivationCode;
            }
            catch (Exception) { }

            return "";
        }

        public static void saveActivationCode(string strActivationCode)
        {
            // Try the global application data folder first
            try
            {
                string strFilename = Application.CommonAppDataPath + Path.DirectorySeparatorChar + "jstudiorc.txt";
                // Any write failure here falls through to the per-user folder; a failure there too
                // is swallowed.
                File.WriteAllText(strFilename, strActivationCode);
                
                return;
            }
            catch (Exception) { }

            // Try current user's application data folder if we failed above
            try
            {
                string strFilename = Application.UserAppDataPath + Path.DirectorySeparatorChar + "jstudiorc.txt";
                File.WriteAllText(strFilename, strActivationCode);
            }
            catch (Exception) { }
        }

        /*
         * isActivationCodeValid: checks the activation code against the sha1 hash of the request code
         */
        static bool isActivationCodeValid(string strRequestCode, string strActivationCode)
        {
            try
            {
                string strTempString = string.Format("{0}ACTIVATION_SALT_PLACEHOLDER", strRequestCode);

                byte[] theBytes = new byte[strTempString.Length];
                for (int nIndex = 0; nIndex < strTempString.Length; nIndex++)
                    theBytes[nIndex] = (byte)strTempString[nIndex];
                SHA1 sha1Provider = new SHA1CryptoServiceProvider();

                byte[] theActivationBytes = sha1Provider.ComputeHash(theBytes);
                string strCalculatedActivationCode = toHex(theActivationBytes);

                // The comparison is exact and case-sensitive against upper-case hex, so a
                // lower-case code is rejected.
                return strCalculatedActivationCode == strActivationCode;
            }
            catch (Exception) { }

            return false;
        }

        /*
         * toHex: converts a byte into its string representation
         */
        static string toHex(byte b)
        {
            string strRet = "";
            // For 0x3C the high nibble is 3 and the low nibble 12. The 3 is appended as the digit
            // "3" and 12 becomes 'A'+2 = 'C', giving "3C". Every byte yields exactly two
            // characters.
            byte highNibble = (byte)((((int)b) & 0xF0) >> 4);
            byte lowNibble = (byte)(((int)b) & 0x0F);

            if (highNibble > 9)
                strRet += (char)(65 + (highNibble - 10));
            else
                strRet += highNibble;

            if (lowNibble > 9)
                strRet += (char)(65 + (lowNibble - 10));
            else
                strRet += lowNibble;

            return strRet;
        }

        /*
         * toHex: converts an array of bytes to a string
         */
        static string toHex(byte[] bytes)
        {
            string strRet = "";

            // A 20-byte SHA-1 hash becomes a 40-character string.
            for (int nIndex = 0; nIndex < bytes.Length; nIndex++)
                strRet += toHex(bytes[nIndex]);

            return strRet;
        }

        /*
         * getUniquePCID: gets an unique ID for the user, based on the current user login, hashed with sha1
         */
        static string getUniquePCID()
        {
            string strTempString = "";

            strTempString = WindowsIdentity.GetCurrent().Name;

            // Same byte truncation as in isActivationCodeValid, so the request code depends only
            // on the low byte of each character of the login name.
            byte[] theBytes = new byte[strTempString.Length];
            for (int nIndex = 0; nIndex < strTempString.Length; nIndex++)
                theBytes[nIndex] = (byte)strTempString[nIndex];
            SHA1 sha1Provider = new SHA1CryptoServiceProvider();

            byte[] thePCIDBytes = sha1Provider.ComputeHash(theBytes);
            return toHex(thePCIDBytes);
        }
    }
}
