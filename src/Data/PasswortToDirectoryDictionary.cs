/*
 * Keeps a serializable string-to-string map and shows all of its entries in one message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FileExtractor.Data
{
    [Serializable]
    public class PasswortToDirectoryDictionary
    {
        public Dictionary<String, String> list;

        public PasswortToDirectoryDictionary()
        {
            list = new Dictionary<String, String>();
        }

        public void displayList()
        {
            String pd = "";
            foreach (String password in list.Keys)
            {
                // Each key and its value go on separate lines, each line starting with a newline,
                // so an empty map shows an empty box.
                pd = pd + "\n" + password + "\n" + list[password];
            }
            MessageBox.Show(pd);
        }
    }
}
