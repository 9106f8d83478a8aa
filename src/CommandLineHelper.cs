/*
 * Turns the first command-line argument into a launch mode, and for the send and convert modes
 * keeps the file name that follows it. It also prints the product name with its version and the
 * usage text. The constructor does all the parsing, and Program then reads LaunchMode, error and
 * fica. A first argument that matches no flag leaves the mode at None and sets no error, so the
 * caller sees it the same way as no argument at all.
 */
using log4net;
using System;
using System.Reflection;

namespace SelleTo
{
    public class CommandLineHelper
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CommandLineHelper));

        public CommandLineLaunchMode LaunchMode { get; private set; }
        public string error { get; private set; }
        public string fica { get; private set; }

        public CommandLineHelper(string[] args)
        {
            // None is the fallback for an empty argument list, an unknown flag, or a send/convert
            // flag with no file name.
            LaunchMode = CommandLineLaunchMode.None;
            if (args.Length > 0)
            {
                // Only args[0] picks the mode, and ToLower makes flags case-insensitive, so
                // "-SendAll" matches "-sendall". Arguments after the second are ignored.
                switch (args[0].ToLower())
                {
                    case "-init":
                        LaunchMode = CommandLineLaunchMode.Init;
                        break;
                    case "-test":
                        LaunchMode = CommandLineLaunchMode.Test;
                        break;
                    case "-ping":
                        LaunchMode = CommandLineLaunchMode.Ping;
                        break;
                    case "-directories":
                        LaunchMode = CommandLineLaunchMode.Directories;
                        break;
                    case "-send":
                        // Without a file name the mode stays None and only error is set, so
                        // Program prints this message followed by the usage text.
                        if (args.Length >= 2)
                        {
                            LaunchMode = CommandLineLaunchMode.Send;
                            // fica holds a bare file name; Program joins it to the to-send folder
                            // for -send and to the response folder for -convresa.
                            fica = args[1];
                        }
                        else
                        {
                            error = "Fichier a envoyer non spécifié !";
                        }
                        break;
                    case "-convresa":
                        if (args.Length >= 2)
                        {
                            LaunchMode = CommandLineLaunchMode.ConvResa;
                            fica = args[1];
                        }
                        else
                        {
                            error = "Résa a convertir non spécifiée !";
                        }
                        break;
                    case "-sendall":
                        LaunchMode = CommandLineLaunchMode.SendAll;
                        break;
                    case "-mail":
                        LaunchMode = CommandLineLaunchMode.Mail;
                        break;
                }
            }
        }

        public void echoProductName()
        {
            // The version comes from the entry assembly's file version, but the product name comes
            // from the calling assembly's attribute. When that attribute is missing the product is
            // empty and the line starts with a space.
            var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location).FileVersion;
            var app = Assembly.GetCallingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            var product = app.Length == 0 ? "" : ((AssemblyProductAttribute)app[0]).Product;
            string productInfo = $"{product} {version}";
            Console.WriteLine (productInfo);
            log.Info(productInfo);
        }

        public void echoUsage()
        {
            Console.WriteLine();
            Console.WriteLine("Usage:\n");

            Console.WriteLine("    -init        Initialisation de la configuration");
            Console.WriteLine("    -test        Test de la configuration");
            Console.WriteLine("    -directories Création des répertoires");
            Console.WriteLine("    -send fica   Envoi du fichier <fica>");
            Console.WriteLine("    -sendall     Envoi des fichiers");
            Console.WriteLine("    -mail        Réception des mails");
            Console.WriteLine("    -ping        Ping du serveur");

            Console.WriteLine();
        }
    }
}
