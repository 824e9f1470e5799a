using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace ARClient
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must be hooked before any type from a bundled assembly is touched; that is why Main2
            // is kept separate, since the runtime resolves a method's references when it is
            // compiled.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
            Main2();
        }
        
        // this method is separate to allow the runtime to load any embedded dlls
        static void Main2()
        {
            Application.EnableVisualStyles();
            try
            {
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch { /* we're probably doing this too late, never mind */ }
            Application.Run(new Form1());
        }

        private static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
        {
            // Looks for the DLL as an embedded resource named after the assembly's simple name, so
            // the version and key in the request are ignored.
            string resourceName = "ARClient." + new AssemblyName(e.Name).Name + ".dll";

            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                // Returning null lets normal probing go on, and fail if it finds nothing.
                if(stream == null) return null;
                byte[] assemblyData = new byte[stream.Length];
                // Only one Read call is made; the buffer is sized from the stream length.
                stream.Read(assemblyData, 0, assemblyData.Length);
                return Assembly.Load(assemblyData);
            }
        }
    }
}
