/*
 * Turns command-line arguments into named switches with optional values, plus an ordered list of
 * positional arguments. The delimiter-based constructor sorts each argument into one of three
 * groups: a switch, an @ reference to a response file, or a positional entry. ParseFile sorts the
 * lines of a response file the same way. A second pass then splits each switch at the value
 * delimiter into a VVPair held by VVPairs, which keeps one pair per name. Callers query through
 * Exists and the indexers until Dispose clears the collection.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace FenbeFen
{
    public class ArgParser : IDisposable
    {
        public enum ArgumentMode
        {
            Front,
        }

        const string FILE_SPECIFIER = "@";

        #region Class Data
        private VVPairs _pairs = new VVPairs();
        /// <summary>
        /// Holds positional arguments in the order they were met, including the non-switch lines of
        /// response files; only the delimiter-based constructors fill it.
        /// </summary>
        private List<string> simpleArgs = new List<string>();
        #endregion
        #region Constructors
        public List<string> SimpleArgs
        {
            get
            {
                return this.simpleArgs;
            }
        }

        /// <summary>
        /// Here the value is the following argument, not part of the switch, and the mode is not
        /// read. The first character of each argument is dropped, and the next argument becomes its
        /// value unless it starts with '-'. For {"-out", "a.txt", "-v"} this gives out=a.txt and v
        /// with an empty value.
        /// </summary>
        public ArgParser(string[] args, ArgumentMode mode)
        {
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string variable = string.Empty;
                    string value = string.Empty;

                    variable = args[i].Substring(1);
                    if (i + 1 < args.Length)
                    {
                        if (args[i + 1].IndexOf('-') != 0)
                        {
                            value = args[i + 1];
                            i++;
                        }
                    }
                    _pairs.Add(variable, value);
                }
            }
        }

        /// <summary>
        /// Accepts '/' or '-' as switch marker and ':' as value delimiter, so "-level:3" and
        /// "/level:3" both give level=3.
        /// </summary>
        public ArgParser(string[] args)
            : this(args, "/-", ":")
        {

        }

        public ArgParser(string[] args, string strArgDelimiter, char valueDelimiter)
            : this(args, strArgDelimiter, valueDelimiter.ToString())
        { }

        /// <param name="args">Args from main</param>
        /// <param name="chrArgDelimiter">Character delimiting command line arguments.</param>
        /// <param name="valueDelimiter">Character delimiting argument value from argument</param>
        public ArgParser(string[] args, char chrArgDelimiter, char valueDelimiter)
            : this(args, chrArgDelimiter.ToString(), valueDelimiter.ToString())
        { }

        /// <param name="args">Args from main</param>
        /// <param name="strArgDelimiter">Character delimiting command line arguments.</param>
        /// <param name="strValueDelimiter">Character delimiting argument value from argument</param>
        public ArgParser(string[] args, string strArgDelimiter, string strValueDelimiter)
        {
            char[] argDelimiters = strArgDelimiter.ToCharArray();
            char[] valueDelimiters = strValueDelimiter.ToCharArray();

            if (args.Length > 0)
            {
                // Switches from the command line and from response files are collected first and
                // parsed afterwards in their original order. A later occurrence of a name
                // therefore overwrites an earlier one: a file holding "-v:1" followed by "-v:2" on
                // the command line leaves v=2.
                List<string> parameters = new List<string>();

                //Break out the single string arguments into the List
                foreach (string arg in args)
                {
                    if (arg.IndexOf(FILE_SPECIFIER) == 0)
                    {
                        string
                            strFileArg = arg.Substring(1);
                        // A reference to a file that does not exist adds nothing.
                        if (File.Exists(strFileArg))
                        {
                            ParseFile(strFileArg, argDelimiters, parameters);
                        }
                    }
                    else if (arg.Trim().IndexOfAny(argDelimiters) == 0 && !File.Exists(arg))
                    {
                        // Only the marker is removed here; name and value stay joined until the
                        // second pass.
                        parameters.Add(arg.Substring(1));
                    }
                    else
                    {
                        // Anything that is not a switch or a file reference is kept in order as a
                        // positional argument, so is the path of an existing file (on Unix an
                        // absolute path starts with '/').
                        this.simpleArgs.Add(arg);
                    }
                }

                //Parse the parameters
                foreach (string param in parameters)
                {
                    if (param.Length > 0)
                    {
                        // The first occurrence of any value delimiter splits the name from the
                        // value. "name:a:b" gives name="a:b", "flag" gives flag with an empty
                        // value, and "x:" gives x with an empty value because nothing follows the
                        // delimiter.
                        int index = param.IndexOfAny(valueDelimiters);
                        string variable = string.Empty;
                        string val = string.Empty;
                        if (index > 0)
                        {
                            variable = param.Substring(0, index);
                            if (index + 1 < param.Length)
                            {
                                val = param.Substring(index + 1);
                            }
                        }
                        else
                        {
                            // This branch also takes an index of 0, so ":abc" becomes a name with
                            // the delimiter included.
                            variable = param;
                        }
                        this._pairs.Add(variable, val);
                    }//if
                }//foreach
            }//if
        }

        /// <summary>
        /// The comparison is case-sensitive and ordinal, so "Verbose" and "verbose" are different
        /// switches.
        /// </summary>
        public bool Exists(string variable)
        {
            foreach (VVPair p in this._pairs)
            {
                if (p.Variable == variable)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Splits the file at '\n' and trims each line, which also removes the '\r' of Windows line
        /// endings. Lines starting with a switch marker go to parameters without the marker; every
        /// other line becomes positional. A line beginning with @ is not followed as a further file
        /// reference.
        /// </summary>
        private void ParseFile(string fileName, char[] argDelimiter, List<string> parameters)
        {
            StreamReader
                sr = new StreamReader(fileName);
            string
                strContent = sr.ReadToEnd();
            string[]
                strLines;

            sr.Close();

            strLines = strContent.Split('\n');
            foreach (string strLine in strLines)
            {
                string
                    line = strLine.Trim();

                if (line.IndexOfAny(argDelimiter) == 0)
                {
                    parameters.Add(line.Substring(1));
                }
                else
                {
                    this.simpleArgs.Add(line);
                }
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Never returns null: an unknown name yields a fresh pair with empty name and value. Use
        /// Exists to tell a missing switch from one given without a value.
        /// </summary>
        public VVPair this[string variable]
        {
            get
            {
                return _pairs[variable];
            }
        }
        public VVPair this[int index]
        {
            get
            {
                return _pairs[index];
            }
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Drops the collection reference, so Exists and the indexers cannot be used afterwards.
        /// </summary>
        public void Dispose()
        {
            this._pairs.Dispose();
            this._pairs = null;
        }

        #endregion
    }

    /// <summary>
    /// The name is fixed at construction, while the value stays writable so that VVPairs.Add can
    /// replace it for a repeated switch.
    /// </summary>
    public class VVPair : IDisposable
    {
        internal VVPair()
        {
        }
        #region Class Data
        private string
                _variable = string.Empty;
        private string
            _value = string.Empty;
        #endregion
        #region Constructors
        internal VVPair(string variable, string value)
            : this()
        {
            this._variable = variable;
            this._value = value;
        }
        #endregion
        #region Properties

        public string Variable
        {
            get
            {
                return this._variable;
            }
        }

        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
        #endregion
        #region IDisposable Members

        public void Dispose()
        {

        }

        #endregion
    }

    class VVPairs : System.Collections.CollectionBase, IDisposable
    {
        #region Constructors
        internal VVPairs()
        {
        }
        #endregion
        #region Instance Methods
        /// <summary>
        /// Updates the value in place when the name already exists, keeping its original position,
        /// and appends otherwise.
        /// </summary>
        public void Add(string variable, string value)
        {
            foreach (VVPair p in this.List)
            {
                if (p.Variable == variable)
                {
                    p.Value = value;
                    return;
                }
            }

            VVPair
                item = new VVPair(variable, value);
            this.List.Add(item);
        }
        #endregion

        #region Properties

        public VVPair this[string variable]
        {
            get
            {
                foreach (VVPair p in this.List)
                {
                    if (p.Variable == variable)
                    {
                        return p;
                    }
                }

                return new VVPair();
            }
        }

        public VVPair this[int index]
        {
            get
            {
                return (VVPair)this.List[index];
            }
        }

        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            foreach (VVPair p in this.List)
            {
                p.Dispose();
            }

            this.List.Clear();
        }
        #endregion
    }
}
