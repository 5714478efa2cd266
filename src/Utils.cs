/*
 * Static helpers used across the program: they derive a lowercase MD5 hex passkey from a password,
 * open http links, and fold strings to lowercase letters and digits so text can be compared and
 * deduplicated. They also round-trip text through UTF-8 base64, copy bytes or streams into a new
 * temp file, join and split space-separated tag lists, hand out random integer ids and show modal
 * message boxes. The methods share no state beyond the locked random generator. List deduplication
 * and tag parsing reuse Normalize and HasContent.
 */
using System;
using System.IO;
using WinFormsColor = System.Drawing.Color;
using System.Windows.Forms.VisualStyles;
using System.Web.Security;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace Mobster
{
    public class Utils
    {
        /**
         * Comparison/usage.
         */
        
        public static string MakePasskey(string password)
        {
            // The framework returns the digest as hex text; lowering it keeps the passkey in one
            // case, so equal passwords always give the same string.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(password, "md5").ToLower();
        }

		public static void LaunchURL(String url)
		{
			if ((url != null) && url.ToLower().StartsWith("http://"))
			{
			    System.Diagnostics.Process.Start(url);
			}
		}

        public static bool CompareNormalized(string s1, string s2)
        {
            // Two nulls match because Normalize maps null to null; "Hello, World!" and
            // "helloworld" also match.
            return string.Equals(Normalize(s1), Normalize(s2));
        }

        public static string Normalize(string str)
        {
            if (str == null)
                return null;
            
            StringBuilder blder = new StringBuilder();
            // Everything but letters and digits is dropped and letters are lowered, so "A-1 b"
            // becomes "a1b" and "--" becomes an empty string.
            foreach (char chr in str)
            {
                if (Char.IsLetterOrDigit(chr))
                    blder.Append(Char.ToLower(chr));    
            }
            return blder.ToString();
        }
    
        /// <summary>
        /// Keeps the first original string for each normalized form, in input order, and drops
        /// those that normalize to empty or null: ["Foo", "foo!", "--"] gives ["Foo"]. The foreach
        /// casts every element to string, so a non-string element throws.
        /// </summary>
        public static List<string> Normalize(ArrayList strs)
        {
            StringSet normalized = new StringSet();
            List<string> keep = new List<string>();
            foreach (string str in strs)
            {
                string norm = Normalize(str);
                if (HasContent(norm) && (!normalized.Contains(norm)))
                {
                    normalized.Add(norm);
                    keep.Add(str);
                }
            }
            return keep;
        }
                
        public static bool HasContent(params string[] strs)
        {
            // Stops with false at the first null or whitespace-only argument; called with no
            // arguments it returns true.
            foreach (string str in strs)
                if (str == null || str.Trim().Length == 0)
                    return false;
            return true;
        }
        
        public static bool Equals(string s1, string s2)
        {
            return s1 == null ? s2 == null : s1.Equals(s2);
        }
        
        /**
         * Base64-related functions.
         */

        public static string EncodeBase64(string data)
        {
            try
            {
                byte[] encData_byte = new byte[data.Length];
                encData_byte = System.Text.Encoding.UTF8.GetBytes(data);
                string encodedData = Convert.ToBase64String(encData_byte);
                return encodedData;
            }
            catch (Exception ex)
            {
                // Any failure, such as null input, is rethrown as a plain Exception whose message
                // is appended directly to the prefix.
                throw new Exception("Error in EncodeBase64" + ex.Message);
            }

        }

        public static string DecodeBase64(string data)
        {
            try
            {
                System.Text.UTF8Encoding encoder = new System.Text.UTF8Encoding();
                System.Text.Decoder utf8Decode = encoder.GetDecoder();
                // Malformed base64 throws here and is wrapped below; counting chars first sizes
                // the array exactly.
                byte[] todecode_byte = Convert.FromBase64String(data);
                int charCount = utf8Decode.GetCharCount(todecode_byte, 0, todecode_byte.Length);
                char[] decoded_char = new char[charCount];
                utf8Decode.GetChars(todecode_byte, 0, todecode_byte.Length, decoded_char, 0);
                string result = new String(decoded_char);
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in DecodeBase64" + ex.Message);
            }
        }

        
        
        public static string WriteTempFile(byte[] data)
        {
            MemoryStream str = new MemoryStream(data);
            return WriteTempFile(str);
        }
        
        public static string WriteTempFile(Stream input)
        {
            // GetTempFileName creates an empty file, and the caller owns the returned path.
            string tempFile = Path.GetTempFileName();
            FileStream output = File.OpenWrite(tempFile);
            try
            {
                // Copies one byte at a time until ReadByte returns -1; the finally block closes
                // both streams even on failure, so the input cannot be reused afterwards.
                for (int bite = input.ReadByte(); bite != -1; bite = input.ReadByte())
                {
                    output.WriteByte((byte)bite);
                }
            }
            finally
            {
                input.Close();
                output.Close();
            }
            return tempFile;
        }

        /**
         * Used for serializing/deserializing tags.
         */
        public static string MakeTagList(IList<string> list)
        {
            bool first = true;
            StringBuilder bldr = new StringBuilder();
            foreach (string str in list)
            {
                // A space goes before every item but the first, so ["a","b"] becomes "a b".
                if (first) first = false; else bldr.Append(" ");
                bldr.Append(str);
            }
            return bldr.ToString();
        }

        public static StringSet ParseTagList(string tagList)
        {
            StringSet set = new StringSet();
            // Repeated spaces produce empty pieces, which HasContent skips.
            foreach (string tag in tagList.Split(' '))
            {
                if (Utils.HasContent(tag))
                    set.Add(tag.Trim());
            }
            return set;
        }

        private static System.Random random = new System.Random();

        public static int MakeUniqueID()
        {
            // The lock serializes access to the shared generator; Next returns a non-negative int.
            lock (random)
            {
                return random.Next();
            }
        }

        /// <summary>
        /// Read once, when the class is first initialized.
        /// </summary>
        public static WinFormsColor BlueBorderColor = VisualStyleInformation.TextControlBorder;
        
		public static void InfoMessage(String title, String text)
		{
			DisplayMessage(title, text, false);
		}
		
		public static void ErrorMessage(String title, String text)
		{
			DisplayMessage(title, text, true);
		}

		
		public static void DisplayMessage(String title, String text, bool error)
		{
		    // Only the icon differs between info and error; the dialog blocks until OK is pressed.
		    System.Windows.Forms.MessageBoxIcon icon = error ? System.Windows.Forms.MessageBoxIcon.Error : System.Windows.Forms.MessageBoxIcon.Information;
		    System.Windows.Forms.MessageBox.Show(text, title, System.Windows.Forms.MessageBoxButtons.OK, icon);
		}
	}
}
