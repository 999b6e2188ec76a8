/*
 * Holds one embedded Firebird connection with one open transaction, runs SQL scripts on it and
 * gathers all output as text in a shared StringBuilder that Result returns. Open must succeed
 * before Execute, ExecuteDirect or ReadTable are used; on failure it sets the connection to null
 * and writes the error into the output. Execute splits a script at the current terminator,
 * skipping quotes and comments, and passes each statement through ExecuteDirectTime to
 * ExecuteDirect. ExecuteDirect handles transaction, CONNECT and SET commands itself and sends
 * everything else to the server.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.Common;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;

using LittleQuery.Properties;

namespace LittleQuery {
    /// <summary>
    /// Diese Klasse verwaltet die Verbindung zur Datenbank.
    /// </summary>
    public class CDatenbank : IDisposable {
        // Datenmitglieder.
        private FbConnection connection;
        /// <summary>
        /// The transaction every command is bound to; a new one is started after each COMMIT,
        /// ROLLBACK or Commit call, and Close sets it to null.
        /// </summary>
        private FbTransaction transaction;
        /// <summary>
        /// Output text shared by all methods; Execute replaces it at each call, while Open creates
        /// it only when absent, so a connect error during ConnectAs joins the current output.
        /// </summary>
        private StringBuilder result;

        private string databaseName = "";
        private string userName = "";
        /// <summary>
        /// Set when Open switched to a temporary copy of the database file; Close then copies
        /// tempFile back over databaseName and deletes it.
        /// </summary>
        private bool kopie;
        private string tempFile;
        /// <summary>
        /// Statement terminator used by Execute and trimmed by ExecuteDirect; SET TERM replaces it
        /// with the first character of its argument, e.g. SET TERM ^ makes ^ the terminator.
        /// </summary>
        private char trenner = ';';

        // Embedded Firebird on Unix: Debian's Firebird 3 engine is reached through libfbclient.so.2, and
        // its connections are not pooled (Close detaches at once; a detach from the pool's cleaner can hang there).
        private static readonly string clientLibrary = Environment.OSVersion.Platform == PlatformID.Unix ? ";ClientLibrary=libfbclient.so.2;Pooling=false" : "";



        /// <summary>
        /// Konstruktor.
        /// </summary>
        public CDatenbank() {
        }

        /// <summary>
        /// Gibt den Benutzernamen zurück.
        /// </summary>
        public string UserName {
            get { return userName; }
        }

        /// <summary>
        /// Gibt die FbConnection zurück.
        /// </summary>
        public FbConnection Connection {
            get { return connection; }
        }

        /// <summary>
        /// Gibt die FbTransaction zurück.
        /// </summary>
        public FbTransaction Transaction {
            get { return transaction; }
        }
        
        /// <summary>
        /// Öffnet die Datenbank.
        /// </summary>
        public void Open(string database, string user) {
            // Created only once, so a reconnect through ConnectAs keeps the earlier output and
            // appends any connection error to it.
            if (this.result == null) {
                this.result = new StringBuilder();
            }

            // A relative name without a backslash is resolved relative to the application folder.
            if (!database.Contains("\\") && !System.IO.Path.IsPathRooted(database)) {
                // Example: 'test.fdb' becomes a file in the startup folder, while 'data\test.fdb'
                // or '/tmp/test.fdb' is used as given.
                databaseName = System.IO.Path.Combine(Application.StartupPath, database);
            } else {
                databaseName = database;
            }

            // Only null falls back to SYSDBA; an empty string is kept as given.
            if (user == null) {
                userName = "SYSDBA";
            } else {
                userName = user;
            }

            // ServerType=1 selects the embedded engine, and the platform suffix with the client
            // library settings is appended last.
            string connectionString = string.Format("Database={0};ServerType=1;USER={1}", databaseName, userName) + clientLibrary;
            connection = new FbConnection(connectionString);

            try {
                try {
                    // A missing file is created first, with a page size of 4096 and forced writes
                    // on; the last argument refuses to overwrite an existing file.
                    if (!System.IO.File.Exists(databaseName)) {
                        FbConnection.CreateDatabase(connectionString, 4096, true, false);
                    }

                    connection.Open();
                } catch (FbException fe) {
                    // Only this one error code starts the fallback: the file is copied to a
                    // temporary file, the connection is rebuilt on the copy, and kopie tells Close
                    // to copy it back. Any other FbException is caught here and not rethrown.
                    if (fe.ErrorCode == 335544721) {
                        kopie = true;
                        // GetTempFileName already creates an empty file, so the copy must be
                        // allowed to overwrite it.
                        tempFile = System.IO.Path.GetTempFileName();
                        if (System.IO.File.Exists(databaseName)) {
                            System.IO.File.Copy(databaseName, tempFile, true);
                        }
                        connectionString = string.Format("Database={0};ServerType=1;USER={1}", tempFile, userName) + clientLibrary;
                        connection = new FbConnection(connectionString);

                        if (!System.IO.File.Exists(databaseName)) {
                            FbConnection.CreateDatabase(connectionString, 4096, true, false);
                        }

                        connection.Open();
                    }
                }
                // The transaction is started right after opening, so the statements that follow
                // run inside it.
                BeginTransaction();
            } catch (Exception e) {
                // Any failure, including one in BeginTransaction, is written to the output instead
                // of being thrown. The connection is reset to null, which Execute, ExecuteDirect
                // and ConnectAs check.
                result.AppendLine(string.Format("Error while connecting to database as user {0}: {1}", userName, e.Message));
                connection = null;
            }
        }

        /// <summary>
        /// Führt eine SQL Anweisung aus und misst die Ausführungszeit.
        /// </summary>
        public void ExecuteDirectTime(string text, TabControl tab) {
            // Puts blank lines around one statement's output and, when ShowExecutionTime is set,
            // appends the time measured around ExecuteDirect. If ExecuteDirect throws, the time
            // and the trailing blank line are skipped.
            DateTime zeitAnfang = DateTime.Now;
            result.AppendLine();
            ExecuteDirect(text, tab);
            if (Settings.Default.ShowExecutionTime) {
                TimeSpan executionTime = DateTime.Now - zeitAnfang;
                result = result.AppendLine();
                result = result.AppendLine(string.Format("Execution time: {0}", executionTime.ToString()));
            }
            result.AppendLine();
        }


        /// <summary>
        /// Führt eine oder mehrere SQL Anweisungen auf der Datenbank aus.
        /// </summary>
        /// <param name="text">Die SQL Anweisung(en).</param>
        public void Execute(string text, TabControl tab) {
            // Das Result rücksetzen.
            result = new StringBuilder();

            // Die Datenbank muss bereits offen sein.
            if (connection == null) {
                result.AppendLine("No open database.");
                throw new Exception("No open database.");
            }
            StringBuilder currentCommand = new StringBuilder();

            bool inApostroph = false;
            char quoteChar = ' ';
            bool inKommentar = false;
            bool inZeile = false;
            char lastChar = ' ';
            DateTime zeitAnfang = DateTime.Now;
            foreach (char c in text) {
                if (!inKommentar && !inZeile) {
                    
                    // Each character outside comments is appended before it is classified. That is
                    // why a found comment opener has its two characters removed again below, and
                    // why the terminator stays in the command until ExecuteDirect trims it.
                    currentCommand = currentCommand.Append(c);
                    // A quote is closed only by the same kind of quote, so a terminator, comment
                    // marker or other quote inside either kind of quote is kept as command text.
                    if ((c == '\'' || c == '\"') && (!inApostroph || c == quoteChar)) {
                        inApostroph = !inApostroph;
                        quoteChar = c;
                    } else if (!inApostroph) {
                        // Example: 'SELECT 1 FROM T; COMMIT' runs 'SELECT 1 FROM T;' when the
                        // semicolon is reached and runs 'COMMIT' after the loop.
                        if (c == trenner) {
                            // Der Befehl ist jetzt vollständig.
                            ExecuteDirectTime(currentCommand.ToString(), tab);
                            currentCommand = new StringBuilder();
                        } else if (c == '-' && lastChar == '-') {
                            // Zeilenkommentar gefunden.
                            inZeile = true;
                            // Removes the two dashes just appended, so 'SELECT 1 -- note' leaves
                            // 'SELECT 1 ' to run.
                            currentCommand = currentCommand.Remove(currentCommand.Length - 2, 2);
                        } else if (c == '*' && lastChar == '/') {
                            // Kommentar gefunden.
                            inKommentar = true;
                            currentCommand = currentCommand.Remove(currentCommand.Length - 2, 2);
                        }
                    }



                } else {
                    // A line comment ends at the end of its line (LF, also of a CR LF pair).
                    if (c == '\n' && inZeile) {
                        inZeile = false;
                    }
                    if (c == '/' && lastChar == '*' && inKommentar) {
                        inKommentar = false;
                    }
                }
                lastChar = c;
            }

            // Text after the last terminator, such as a script without a final semicolon, still
            // runs; a remainder of only whitespace is trimmed to nothing by ExecuteDirect and
            // ignored.
            if (currentCommand.Length > 0) {
                // Restlichen Klauseln ausführen.
                ExecuteDirectTime(currentCommand.ToString(), tab);
            }
            // The total time covers the scanning and all statements of the script.
            if (Settings.Default.ShowExecutionTime) {
                TimeSpan executionTime = DateTime.Now - zeitAnfang;
                result = result.AppendLine();
                result = result.AppendLine(string.Format("Total execution time: {0}", executionTime.ToString()));
            }
        }

        /// <summary>
        /// Starts a read-committed transaction and adds the autocommit flag when the AutoCommit
        /// setting is on. Open, COMMIT, ROLLBACK and Commit call it, so a new transaction replaces
        /// a finished one.
        /// </summary>
        private void BeginTransaction() {
            FbTransactionOptions options = new FbTransactionOptions();
            if (!Settings.Default.AutoCommit) {
                options.TransactionBehavior = FbTransactionBehavior.ReadCommitted;
            } else {
                options.TransactionBehavior = FbTransactionBehavior.ReadCommitted | FbTransactionBehavior.Autocommit;
            }

            transaction = connection.BeginTransaction(options);
        }

        /// <summary>
        /// Führt eine einzelne SQL Anweisung auf der Datenbank aus.
        /// </summary>
        public void ExecuteDirect(string text, TabControl tab) {
            // Die Datenbank muss bereits offen sein.
            if (connection == null) {
                result.AppendLine("No open database.");
                throw new Exception("No open database.");
            }

            // Vor und nach dem Text möchte ich keine Steuerzeichen.
            text = text.Trim(new char[] { '\r', '\n', ' ', '\t', trenner});

            // Trimming also removes the terminator, so a bare ';' or a blank segment becomes empty
            // and is skipped without any output.
            if (text.Length == 0) {
                return;
            }

            // Alle TABs in Space umwandeln.
            text = text.Replace("\t", " ");

            // Aus Groß/Kleinschreibung Großschreibung machen.
            string textUc = text.ToUpper();

            // Den (Grossgeschriebenen) Text der Zeile in seine einzelnen Wörter zerteilen.
            string[] splitted = textUc.Split(new char[] { ' ', '\t', '\r', '\n' });

            // Die Wörter der Reihe nach prüfen.
            if (splitted.Length > 0) {
                #region TRANSACTION
                // Keywords are compared on the upper-cased words. Split makes an empty entry for
                // every extra separator, so 'SET  TERM' with two spaces does not match SET TERM.
                // ROLLBACK and COMMIT end the transaction and open a new one without sending the
                // text to the server.
                if (splitted[0] == "ROLLBACK") {
                    transaction.Rollback();
                    BeginTransaction();
                    result.AppendLine("ROLLBACK");
                    return;
                } else if (splitted[0] == "COMMIT") {
                    transaction.Commit();
                    BeginTransaction();
                    result.AppendLine("COMMIT");
                    return;
                }
                #endregion

                #region CONNECT
                else if (splitted[0] == "CONNECT" && splitted.Length >= 3 && textUc.Contains("USER")) {
                    // Das Argument nach dem 'USER' Schlüsselwort heraussuchen.
                    for (int i = 0; i < splitted.Length; i++) {
                        // The name is taken from the upper-cased words, so USER 'abc' connects as
                        // ABC once the quotes are stripped. An empty name moves on to the next
                        // USER word, and if none fits, the text is sent to the server below.
                        if (splitted[i] == "USER" && splitted.Length > i + 1) {
                            // Die Hochkommas entfernen, falls welche dabei sind.
                            string user = splitted[i + 1].Trim(new char[] { '\'' });
                            if (user.Length > 0) {
                                // ConnectAs closes the current connection first, committing or
                                // rolling back as CommitOnExit says.
                                result.AppendLine(textUc);
                                ConnectAs(user);
                                return;
                            }
                        }
                    }

                } else if (splitted[0] == "CONNECT" && splitted.Length >= 3 && splitted[1] == "TO" && splitted[2] == "DEFAULT") {
                    // CONNECT TO DEFAULT reconnects as SYSDBA through the same path.
                    result.AppendLine(textUc);
                    ConnectAs("SYSDBA");
                    return;
                }
                #endregion

                #region SET
                else if (splitted[0] == "SET") {
                    if (splitted.Length >= 3 && splitted[1] == "TERM") {
                        result.AppendLine(textUc); 
                        // Only the first character of the third word is used, so SET TERM ^^ sets
                        // '^'.
                        trenner = splitted[2][0];
                        return;
                    } else if (splitted.Length >= 5 && splitted[1] == "TRANSACTION" && splitted[2] == "ISOLATION" && splitted[3] == "LEVEL") {
                        // READ COMMITTED, READ UNCOMMITTED, REPEATABLE and SERIALIZABLE each map
                        // to a level; anything else, a bare READ included, stays Unspecified and
                        // only reports an unknown level.
                        IsolationLevel iso = IsolationLevel.Unspecified;
                        switch (splitted[4]) {
                            case "READ":
                                if (splitted.Length >= 6) {
                                    switch (splitted[5]) {
                                        case "COMMITTED":
                                            iso = IsolationLevel.ReadCommitted;
                                            break;
                                        case "UNCOMMITTED":
                                            iso = IsolationLevel.ReadUncommitted;
                                            break;
                                    }
                                }
                                break;
                            case "REPEATABLE":
                                iso = IsolationLevel.RepeatableRead;
                                break;
                            case "SERIALIZABLE":
                                iso = IsolationLevel.Serializable;
                                break;
                        }

                        result.AppendLine(textUc);
                        if (iso != IsolationLevel.Unspecified) {
                            // The running transaction is committed before the new one starts with
                            // the chosen level. BeginTransaction is not used here, so the
                            // AutoCommit setting comes back only when the next COMMIT or ROLLBACK
                            // restarts the transaction.
                            transaction.Commit();
                            transaction = connection.BeginTransaction(iso);
                            result.AppendLine("Isolation level set.");
                        }  else {
                            result.AppendLine("Unknown isolation level.");
                        }
                        return;
                    }
                }
                #endregion
            }

            // Den Befehl erstellen und eine Transaktion zuweisen.
            FbCommand cmd = connection.CreateCommand();
            // Anything not handled above is sent in its original case, with tabs replaced by
            // spaces, inside the current transaction, and its text is echoed to the output.
            cmd.CommandText = text;
            cmd.CommandType = CommandType.Text;
            cmd.Transaction = transaction;
            result.AppendLine(text);
            result.AppendLine("");

            try {
                // Den Befehl auf der Datenbank ausführen.
                DbDataReader reader = cmd.ExecuteReader();
                // The same OK line is printed for a statement without a result set and for a query
                // that returned no rows.
                if (!reader.HasRows) {
                    result.AppendLine(string.Format("OK - The command has no result set and affected {0} rows.", reader.RecordsAffected));
                } else {
                    DataGridView dataGridView = null;
                    TabPage newPage = null;
                    if (tab != null) {
                        // Each result grid gets its own tab, named 'result' plus the page count
                        // before adding, with that count as its caption. The row count is added to
                        // the caption after reading, e.g. '2 (15)'.
                        string seite = tab.TabPages.Count.ToString();
                        string name = "result" + seite;
                        tab.TabPages.Add(name, seite);
                        newPage = tab.TabPages[name];
                        dataGridView = new DataGridView();
                        newPage.Controls.Add(dataGridView);
                        dataGridView.Dock = DockStyle.Fill;
                        dataGridView.AllowUserToAddRows = false;
                        dataGridView.AllowUserToDeleteRows = false;
                        dataGridView.ReadOnly = true;
                        dataGridView.Font = new Font(dataGridView.Font.FontFamily, Settings.Default.FontSizeGrid);
                    }

                    // Die Spalten der Tabelle ermitteln.
                    DataTable data = new DataTable();
                    StringBuilder header = new StringBuilder();

                    DataTable schemaTable = reader.GetSchemaTable();
                    // Jede Spalte ermitteln.
                    foreach (DataRow item in schemaTable.Rows) {
                        string name = item["ColumnName"].ToString();
                        // A column without a name, such as an unaliased expression, is shown as
                        // Expr.
                        if (name.Length == 0) {
                            name = "Expr";
                        }
                        // ColumnSize is widened in place so the row loop pads values to the same
                        // widths: at least the header length, and at least 10, 8 and 19 for the
                        // types printed as date, time and timestamp, which matches the lengths of
                        // 'dd.MM.yyyy', 'HH:mm:ss' and 'dd.MM.yyyy HH:mm:ss'.
                        int length = (int)item["ColumnSize"];
                        if (length < name.Length) {
                            length = name.Length;
                            item["ColumnSize"] = length;
                        }

                        if ((int)item["ProviderType"] == 5 && length < 10) {
                            length = 10;
                            item["ColumnSize"] = length;
                        }
                        if ((int)item["ProviderType"] == 14 && length < 8) {
                            length = 8;
                            item["ColumnSize"] = length;
                        }
                        if ((int)item["ProviderType"] == 15 && length < 19) {
                            length = 19;
                            item["ColumnSize"] = length;
                        }
                        // For blobs (type 2 binary, 13 text; their size is unbounded) the width is cut
                        // back to the header length; longer values are still padded, not cut, so such a
                        // row can run wider than its header.
                        if (((int)item["ProviderType"] == 2 || (int)item["ProviderType"] == 13) && length > name.Length) {
                            length = name.Length;
                            item["ColumnSize"] = length;
                        }

                        if (tab != null) {
                            string columnName = name;
                            // A duplicate name gets the current column count appended, e.g. a
                            // second ID after three columns becomes ID3, while its caption stays
                            // ID.
                            if (data.Columns.Contains(columnName)) {
                                columnName += data.Columns.Count.ToString();
                            }
                            data.Columns.Add(columnName, typeof(string));
                            data.Columns[columnName].Caption = name;
                        }

                        // PadLeft right-aligns each header in its column, followed by one
                        // separating space.
                        name = name.PadLeft(length);
                        header.Append(name);
                        header.Append(" ");
                    }
                    if (tab != null) {
                        dataGridView.DataSource = data;
                    }

                    string headerLine = header.ToString().TrimEnd();
                    result.AppendLine(headerLine);
                    int headerLength = headerLine.Length;
                    headerLine = "";
                    // The rule under the header is a run of '=' as long as the trimmed header,
                    // e.g. a 12-character header gets 12 '='.
                    headerLine = headerLine.PadRight(headerLength, '=');
                    result.AppendLine(headerLine);


                    int rowCount = 0;
                    while (reader.Read()) {
                        StringBuilder row = new StringBuilder();
                        DataRow dataRow = null;
                        if (tab != null) {
                            dataRow = data.NewRow();
                        }

                        // Field position j matches the row order of the schema table, which
                        // supplies the type and width for each value.
                        for (int j = 0; j < reader.FieldCount; j++) {
                            string value = "";
                            if (reader.IsDBNull(j)) {
                                // A database NULL shows as the text NULL in both the text output
                                // and the grid.
                                value = "NULL";
                            } else if ((int)schemaTable.Rows[j]["ProviderType"] == 5) {
                                value = reader.GetDateTime(j).ToString("dd.MM.yyyy");
                            } else if ((int)schemaTable.Rows[j]["ProviderType"] == 14) {
                                value = reader.GetDateTime(j).ToString("HH:mm:ss");
                            } else if ((int)schemaTable.Rows[j]["ProviderType"] == 15) {
                                value = reader.GetDateTime(j).ToString("dd.MM.yyyy HH:mm:ss"); ;
                            } else {
                                value = reader.GetValue(j).ToString();
                            }
                            if (tab != null) {
                                dataRow[j] = value;
                            }
                            // Padding only widens, so a value longer than ColumnSize is kept whole
                            // and its row runs wider than the header.
                            value = value.PadLeft((int)schemaTable.Rows[j]["ColumnSize"]);
                            row.Append(value);
                            row.Append(" ");
                        }
                        if (tab != null) {
                            data.Rows.Add(dataRow);
                        }
                        result.AppendLine(row.ToString().TrimEnd());
                        rowCount++;
                    }
                    if (Settings.Default.ShowRowCount) {
                        result.AppendLine();
                        result.AppendLine(string.Format("{0} rows.", rowCount));
                    }

                    if (newPage != null) {
                        newPage.Text = newPage.Text + " (" + rowCount.ToString() + ")";
                    }
                }
                reader.Close();
            } catch (Exception e) {
                // The error message goes to the output; with StopOnError set it is rethrown, which
                // ends Execute's loop so later statements do not run.
                result.AppendLine(e.Message);
                if (Settings.Default.StopOnError) {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Liest das Ergebnis zurück.
        /// </summary>
        /// <returns>Der Text mit den Ausgaben der ausgeführten Anweisungen.</returns>
        public string Result() {
            // Null only before the first Open or Execute; an empty string is returned then.
            if (result != null) {
                return result.ToString();
            } else {
                return "";
            }
        }

        /// <summary>
        /// Gibt die Serverversion zurück.
        /// </summary>
        public string Version() {
            // Needs a connection from a successful Open; after a failed Open or a Close the field
            // is null.
            return connection.ServerVersion;
        }

        /// <summary>
        /// Gibt die Schemainformationen zurück.
        /// </summary>
        public DataTable GetSchema() {
            return connection.GetSchema();
        }

        /// <summary>
        /// Gibt die Schemainformationen der angegebenen Sammlung zurück.
        /// </summary>
        public DataTable GetSchema(string collection) {
            return connection.GetSchema(collection);
        }

        /// <summary>
        /// Schließt die Datenbank.
        /// </summary>
        public void Close() {
            // Je nach Einstellung wird ein Commit oder ein Rollback ausgeführt.
            if (transaction != null) {
                // The open transaction is ended according to CommitOnExit before the connection
                // closes.
                if (Settings.Default.CommitOnExit) {
                    transaction.Commit();
                } else {
                    transaction.Rollback();
                }
                transaction = null;
            }

            if (connection != null) {
                connection.Close();
                connection.Dispose();
                if (kopie) {
                    // Clearing the pools first lets the temporary file be released before it is
                    // copied back over databaseName and deleted.
                    FbConnection.ClearAllPools();
                    System.IO.File.Copy(tempFile, databaseName, true);
                    System.IO.File.Delete(tempFile);
                }
                connection = null;
            }
            // The pools are cleared on every Close, including when no connection was open.
            FbConnection.ClearAllPools();
        }

        /// <summary>
        /// Schreibt die laufende Transaktion fest.
        /// </summary>
        public void Commit() {
            // Does nothing when no transaction exists, e.g. after Close.
            if (transaction != null) {
                transaction.Commit();
                BeginTransaction();
            }
        }

        /// <summary>
        /// Verbindet sich erneut mit einem anderen Benutzer.
        /// </summary>
        public void ConnectAs(string user) {
            // Closes first, then opens the same resolved file as the new user. If that leaves
            // connection null, it reopens as the previous user, and the failed attempt's message
            // stays in the output.
            Close();
            string userold = this.userName;
            Open(databaseName, user);
            if (connection == null) {
                Open(databaseName, userold);
            }
        }
        
        /// <summary>
        /// Führt eine Abfrage aus und gibt den Reader zurück.
        /// </summary>
        public DbDataReader ReadTable(string sql) {
            // The returned reader is left open for the caller to close; a query that returns no
            // rows raises an exception instead.
            DbCommand cmd = connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;
            cmd.Transaction = transaction;
            DbDataReader reader = cmd.ExecuteReader();
            if (!reader.HasRows) {
                throw new Exception("Empty result");
            }
            return reader;
        }

        /// <summary>
        /// IDisposable.
        /// </summary>
        public void Dispose() {
            // Disposing runs the same commit-or-rollback and file copy-back steps as Close.
            this.Close();
        }
    }
}
