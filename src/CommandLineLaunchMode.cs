/*
 * Lists the modes the program can be launched in from the command line; None comes first, so it is
 * the enum's default value.
 */
using System.Resources;
using System.Windows.Forms;

using log4net;
using log4net.Config;
using SelleTo.ZalvarenLayer;

namespace SelleTo
{
    public enum CommandLineLaunchMode
    {
        #region CommandLine

        None,

        Ping,

        Init,

        Test,

        Directories,

        Send,

        ConvResa,

        SendAll,

        Mail,
        #endregion CommandLine
    }
}
