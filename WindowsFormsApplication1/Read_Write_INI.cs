/*
 * Reads single values from an INI file through the Windows GetPrivateProfileString function in
 * kernel32; Get_versions looks up a section and key in one fixed file path.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace WindowsFormsApplication1
{
    class Read_Write_INI
    {

        
    }

    public class read_ini
    {
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(
        string section,
        string key,
        string def,
        StringBuilder retVal,
        int size,
        string filePath);
        public String Get_versions(string section, string key)
        {
            string iniFile = @"C:\Documents and Settings\mimedex\Desktop\configurations.ini";
            string defVal = "";
            StringBuilder value = new StringBuilder(255);

            // When the key or file is not found, defVal is what gets copied into the buffer.
            // Values are cut to fit the 255-character size.
            GetPrivateProfileString(section, key, defVal, value, 255, iniFile);
            return value.ToString();
        }
    }
}
