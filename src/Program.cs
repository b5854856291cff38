namespace GravityModel
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            // The application lives as long as LoginFrm's message loop.
            Application.Run(new LoginFrm());
        }
    }
}
