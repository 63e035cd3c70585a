/*
 * Single shared instance handing out fixed English UI strings; each property returns the same
 * constant text every time.
 */
namespace SimpleEOD.WinUI
{
    public class Language
    {
        /// <summary>
        /// Built once, when the type is first used.
        /// </summary>
        private static readonly Language current = new Language();

        public static Language Current
        {
            get { return current; }
        }

        public string setting_resurrect
        {
            get { return "Resurrect"; }
        }

        public string toolbar_main_process_file_warn_noedit
        {
            get { return "This is read only. Editing is not allowed."; }
        }
    }
}
