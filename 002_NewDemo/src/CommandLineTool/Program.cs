/*
 * Parses command-line arguments into a size mode and value, source and output paths, an output
 * format and flags, checks them for conflicts, and then hands a single job to Processor, printing
 * its error text if any. Parse errors are printed as they are found and only block processing at
 * the end, so several can be reported in one run. A missing source path or -? prints the help text
 * instead.
 */
using System;
using System.Drawing.Imaging;

namespace CommandLineTool
{
    class Program
    {
        /// <summary>
        /// Each letter is accepted after "-" and stored as mode, matching the 'w', 'h' and 's'
        /// cases that Processor handles.
        /// </summary>
        static readonly char[] modeOptions = new char[] { 'w', 'h', 's' };
        static string[] helpText = new string[]
                {
                    //                      1         2         3
                    //             67890123456789012345678901234567890
                    "A Sharper Scaling 1.1",
                    "Technology and programming by Alex Example.",
                    "This software is released under the Creative Commons by-nd license.",
                    "",
                    "Usage: SCALE sourcefile (outputfile | -B)",
                    "             (-S:scaling | -W:width | -H:height)",
                    "             [-F:format] [-O] [-M]",
                    "Wildcards are not supported. Outputfile parameter may be a folder.",
                    "",
                    "-B            Write output back to source file.",
                    "-S:scaling    Scaling in percent (integer).",
                    "-W:width      Width of output image in pixels.",
                    "-H:height     Height of output image in pixels.",
                    "-F:format     Format of output file.",
                    "    -F:J      JPEG",
                    "    -F:T      TIFF",
                    "    -F:P      PNG",
                    "              (If none of these is specified, the format of the",
                    "              source file is used. The format is NOT concluded",
                    "              from the output file extension.)",
                    "-O            Allow overwriting output file, if exists.",
                    "-M            Retain image metadata.",
                    "",
                    //                      1         2         3
                    //             67890123456789012345678901234567890
                    "Example: scale D:\\Photos\\SDIM1306.tif D:\\Photos\\Scaled -s:200"
                };

        static void Main(string[] args)
        {
            int val = 0;
            char mode = ' ';
            ImageFormat format = null;
            bool valOk = false;
            bool formatOk = true;
            bool writeBack = false;
            bool allowOverwrite = false;
            bool retainMetadata = false;
            bool showHelp = false;
            string outputFilePath = "";
            string inputFilePath = "";

            for (int iarg = 0; iarg < args.Length; iarg++)
            {
                // Options are matched in lower case, but values and paths are taken from the
                // unmodified argument, so file names keep their case.
                string arg = args[iarg].ToLower();

                bool processed = false;
                for (int imode = 0; imode < Program.modeOptions.Length; imode++)
                {
                    // For "-S:200", Substring(3) of the original argument yields "200".
                    if (arg.StartsWith("-" + Program.modeOptions[imode] + ":"))
                    {
                        processed = true;
                        // A second size option flags an error and keeps the first mode; break only
                        // leaves this inner loop, and valOk stays false so processing is skipped
                        // later.
                        if (mode != ' ')
                        {
                            valOk = false;
                            Console.WriteLine("ERROR: Only one of the parameters -S, -W, and -H may be specified. [14]");
                            break;
                        }
                        mode = Program.modeOptions[imode];
                        valOk = ((int.TryParse(args[iarg].Substring(3), out val)));
                        if (!valOk)
                            Console.WriteLine("ERROR: \"" + args[iarg].Substring(3) + "\" for option -" + Program.modeOptions[imode].ToString().ToUpper() + " is not a valid number. [17]");
                    }
                }
                if (arg == "-?")
                {
                    processed = true;
                    showHelp = true;
                }
                else if (arg == "-b")
                {
                    processed = true;
                    writeBack = true;
                }
                else if (arg == "-o")
                {
                    processed = true;
                    allowOverwrite = true;
                }
                else if (arg == "-m")
                {
                    processed = true;
                    retainMetadata = true;
                }
                else if (arg.StartsWith("-f:") && arg.Length >= 4)
                {
                    processed = true;
                    if (format != null)
                    {
                        formatOk = false;
                        Console.WriteLine("ERROR: Only one output file format may be specified. [16]");
                    }
                    else
                    {
                        switch (arg[3])
                        {
                            case 'j':
                                format = ImageFormat.Jpeg;
                                break;
                            case 't':
                                format = ImageFormat.Tiff;
                                break;
                            case 'p':
                                format = ImageFormat.Png;
                                break;
                            default:
                                formatOk = false;
                                Console.WriteLine("ERROR: Output file format \"" + arg.Substring(3) + "\" is not supported. [15]");
                                break;
                        }
                    }
                }
                // An argument not starting with "-" is positional: the first is the source, the
                // second the output, and a third stays unprocessed and gets a warning.
                if (!args[iarg].StartsWith("-"))
                {
                    if (inputFilePath == "")
                    {
                        processed = true;
                        inputFilePath = args[iarg];
                    }
                    else if (outputFilePath == "")
                    {
                        processed = true;
                        outputFilePath = args[iarg];
                    }
                }

                if (!processed)
                    Console.WriteLine("WARNING: Parameter \"" + args[iarg] + "\" is ignored.");
            }

            if (showHelp || inputFilePath == "")
            {
                Console.WriteLine();
                foreach (string line in Program.helpText)
                    Console.WriteLine(line);
                return;
            }

            if (!writeBack && outputFilePath == "")
            {
                Console.WriteLine("ERROR: No output file specified. (Use -B option to write the output back to the source file.) [11]");
                return;
            }
            // -B together with an explicit output is rejected, so there is never more than one
            // destination.
            if (writeBack && outputFilePath != "")
            {
                Console.WriteLine("ERROR: Ambiguous output specified: file \"" + outputFilePath + "\" and write output back to source file (-B). [12]");
                return;
            }

            if (mode == ' ')
            {
                Console.WriteLine("ERROR: One of the parameters -S, -W, or -H must be specified. [13]");
                return;
            }

            // Any parse error was already printed, so a false flag here simply skips processing.
            if (valOk && formatOk)
            {
                string errorInfo;
                // Writing back passes the source as the destination and forces overwrite, since
                // Processor would otherwise refuse the existing file.
                new Processor().Process(inputFilePath, writeBack ? inputFilePath : outputFilePath, writeBack || allowOverwrite, mode, val, retainMetadata, format, out errorInfo);
                if (!string.IsNullOrEmpty(errorInfo))
                    Console.WriteLine(errorInfo);
            }
        }
    }
}
