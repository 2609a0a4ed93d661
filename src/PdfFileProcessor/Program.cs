/*
 * Turns a bank-statement text export, passed as the first command-line argument, into accounting
 * rows. Main first drops header blocks that run from a start-marker line to the column-heading
 * line. It then scans the remaining lines for amounts: either a line that is only a number, whose
 * description is gathered from the lines above it, or a line ending in a number, which is joined
 * with the line after it. ProcessExplicatii reduces each operation's text and picks its direction,
 * code and optional supplier name through CheckFurd; WriteToDatabase then inserts the row into the
 * extrase table and appends it to a "_operatii.txt" file. Optional settings are read from
 * dateextrs.txt beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace PdfFileProcessor
{
    class Program
    {
        /// <summary>
        /// Only args[0] is used; any further arguments are ignored.
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Please drag and drop a text file onto this executable.");
            }
            else
            {
                // Get the path of the dropped file
                string filePath = args[0];

                // Check if the dropped file exists
                if (!File.Exists(filePath))
                {
                    Console.WriteLine("The file " + filePath + " does not exist.");
                }
                else
                {
                    // Process the dropped file
                    Console.WriteLine(filePath);

                    // Any exception thrown inside this block ends processing of all remaining
                    // lines, prints only the message, and still waits for a key press. This covers
                    // a config file with fewer than five lines and a Substring call on text that
                    // is too short.
                    try
                    {

                        string[] lines = File.ReadAllLines(filePath);
                        string nonProcessStart = "BANCA TRANSILVANIA";
                        string nonProcessEnd = "Data Descriere Debit Credit";
                        List<string> finalLines = new List<string>();
                        bool nonProcess = false;

                        // Removes repeated page headers. A line exactly equal to the start marker
                        // (case-insensitive) opens a skip region, and a line equal to the
                        // column-heading marker closes it. Neither marker line is kept, and lines
                        // before the first start marker are kept. For example, "A", "<start>",
                        // "x", "<heading>", "B" leaves "A", "B".
                        foreach (string line in lines)
                        {
                            if (line.Equals(nonProcessStart, StringComparison.OrdinalIgnoreCase))
                            {
                                nonProcess = true;
                            }
                            else if (line.Equals(nonProcessEnd, StringComparison.OrdinalIgnoreCase))
                            {
                                nonProcess = false;
                            }

                            else if (nonProcess == false)
                            {
                                finalLines.Add(line);
                            }
                        }

                        string[] finaltxt = finalLines.ToArray();
                        //Optionale pentru operatii
                        string assemblyDirectory = AppDomain.CurrentDomain.BaseDirectory;
                        string configFileName = "dateextrs.txt";
                        string configFilePath = Path.Combine(assemblyDirectory, configFileName);
                        string nota = "40";             //nota
                        string tipdoc = "extrs";        //tipdoc
                        string nrdoc = "RO99 BT";       //Nr doc
                        string codvaluta = "5121";      //codvaluta;
                        string cursvaluta = "";        //valoare curs valutar
                        bool valutaStraina = false;
                        // Read and parse the configuration file
                        if (File.Exists(configFilePath))
                        {
                            Console.WriteLine("dateextrs.txt Found");
                            string[] configLines = File.ReadAllLines(configFilePath);
                            // Each of the first five config lines yields the text after its first
                            // '='. If a line has no '=', IndexOf returns -1, so Substring(0) keeps
                            // the whole line. The order of the lines is fixed: nota, tipdoc,
                            // nrdoc, codvaluta, then the exchange rate.
                            nota = configLines[0].Substring(configLines[0].IndexOf("=") + 1);
                            tipdoc = configLines[1].Substring(configLines[1].IndexOf("=") + 1);
                            nrdoc = configLines[2].Substring(configLines[2].IndexOf("=") + 1);
                            codvaluta = configLines[3].Substring(configLines[3].IndexOf("=") + 1);
                            cursvaluta = configLines[4].Substring(configLines[4].IndexOf("=") + 1);
                           
                        }

                        // Any non-empty rate turns on foreign-currency mode. In that mode the
                        // amount written is the lei equivalent taken from the operation text
                        // instead of the parsed number.
                        if(cursvaluta != "")
                        {
                            valutaStraina = true;
                            Console.WriteLine("Valuta Straina");
                        }

                        // Reused for every operation. Slot 0 holds the description, slot 1 the
                        // amount, slot 2 the date as yyyy-MM-dd and slot 3 the operation label.
                        // Slot 2 keeps the previous operation's date whenever the new text does
                        // not start with a date.
                        string[] txt = new string[] { "", "suma", "data", "0" };
                        
                        Console.WriteLine("Processing file: " + filePath);
                        Console.WriteLine();

                        // stop is the index of the current line in finaltxt, advanced once per
                        // loop pass. start is the first line of the current operation's
                        // description.
                        int start = 0;
                        int stop = 0;
                        int linecount;
                        int nrFact = 0;
                        // Starts true and is cleared permanently by the first line that is a bare
                        // number. From then on, only the bare-number branch can produce
                        // operations.
                        bool sumaLaCapatulLiniei =true;
                        int maxLength = 10;
                        // Replaces the last four characters, normally the extension, so
                        // "extras.txt" becomes "extras_operatii.txt". The header written next
                        // overwrites any earlier copy of that file.
                        string finalPath = filePath.Substring(0, filePath.Length - 4) + "_operatii.txt";
                        File.WriteAllText(finalPath, "nota = " + nota + "\ntipdoc = " + tipdoc + "\nnrdoc = " + nrdoc +"\ncodvaluta = " + codvaluta+ "\n");

                        foreach (string line in finaltxt)
                        {
                            Console.WriteLine("Linianr"+ stop+" " + line);

                            // Branch for a line that is only a number, e.g. "1,234.50" parsed with
                            // invariant culture gives 1234.50. Values above 1,000,000 are skipped
                            // and are not treated as operations.
                            if (decimal.TryParse(line, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result))
                            {
                                sumaLaCapatulLiniei = false;
                                linecount = stop;
                                if(result > 1000000m)
                                {
                                    stop++;
                                    continue;
                                }
                                // go back until finding the date

                                for (int i = stop-1; i >= 0; i--)
                                {
                                    try
                                    {
                                        // Lines shorter than ten characters shrink maxLength so
                                        // the Substring used for the date check cannot run past
                                        // the end. maxLength is restored to 10 after each line
                                        // that does not end the scan.
                                        if (finaltxt[i].Length < 10)
                                        {
                                            maxLength = finaltxt[i].Length;
                                        }
                                        // Check if the line contains "rulaj"
                                        if ((finaltxt[i].Contains("rulaj", StringComparison.OrdinalIgnoreCase)) ||
                                            (finaltxt[i].Contains("sold", StringComparison.OrdinalIgnoreCase)) ||
                                            decimal.TryParse(finaltxt[i].Trim(), NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out decimal result2))
                                        {
                                            start = i + 1;
                                            // Explanations always in 1 line
                                            break;
                                        }

                                        // Check if the line starts with a date
                                        
                                        if (DateTime.TryParseExact(finaltxt[i].Substring(0,maxLength), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) || finaltxt[i].StartsWith("Data Descriere Debit"))
                                        {
                                            start = i;
                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine("Eroare, sar peste aceasta linie");
                                        continue;
                                    }
                                    maxLength = 10;
                                }
                            
                                Console.WriteLine(start);

                                // The description lines are concatenated with no separator between
                                // them.
                                for (int i = start; i < stop; i++)
                                {
                                    txt[0] = txt[0] + finaltxt[i];
                                }

                                // The text must begin with a ten-character date, which is followed
                                // by one separator character. "05/01/2024 Comision x" gives the
                                // date 2024-01-05 and the text "Comision x". Text shorter than ten
                                // characters throws and is handled by the outer catch.
                                if (DateTime.TryParseExact(txt[0].Substring(0, 10), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date1))
                                {
                                    txt[2] = date1.ToString("yyyy-MM-dd");
                                    txt[0] = txt[0].Substring(11);

                                    Console.WriteLine(txt[2]);
                                }
                             
                                Console.WriteLine("Nr operatie " + nrFact);

                                txt[3] = "NrOperatie"+nrFact;
                                // The amount is stored in invariant form, such as "1234.50",
                                // before the description is processed, so foreign-currency mode
                                // can still replace it afterwards.
                                txt[1] = result.ToString(CultureInfo.InvariantCulture);
                                // Besides reducing the text, this returns the direction flag, the
                                // code, and the flag and supplier name that are passed on to
                                // WriteToDatabase.
                                txt[0] = ProcessExplicatii(txt[0], out bool isdebitfirst, out string coddebit, out bool newOptF, out string Furd);


                                if (valutaStraina)
                                {
                                    // Accounts for exchanged currency commissions
                                    try
                                    {
                                        // Takes the text between the last "ECHIVALENT LEI " and
                                        // the first "REF". If Substring throws, the amount stays
                                        // as parsed. If the slice does not parse as a number, the
                                        // raw slice is kept as the amount.
                                        int startIndex = txt[0].LastIndexOf("ECHIVALENT LEI ") + "ECHIVALENT LEI ".Length;
                                        int endIndex = txt[0].IndexOf("REF");
                                        txt[1] = txt[0].Substring(startIndex, endIndex - startIndex);
                                        if (decimal.TryParse(txt[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out decimal extracted))
                                        {
                                            txt[1] = extracted.ToString(CultureInfo.InvariantCulture);
                                        }
                                        Console.WriteLine("Echivalent Lei = " + txt[1]);

                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine("Failed to extract Suma Echivalenta in Lei\n" + ex.ToString());
                                    }
                                }



                                // The current line index stop is passed in the nrFact position.
                                // The description slot is cleared afterwards so the next operation
                                // starts empty.
                                WriteToDatabase(txt, stop, finalPath, tipdoc, nrdoc, coddebit, codvaluta, nota, cursvaluta,isdebitfirst,newOptF,Furd);
                                txt[0] = "";
                                nrFact++;
                            }
                            else if (CheckEndofLine(line,out string lineStart, out decimal result2) & sumaLaCapatulLiniei)
                            {
                                // This branch uses a lower skip threshold, 100,000, than the
                                // bare-number branch does.
                                if (result2 > 100000m)
                                {
                                    stop++;
                                    continue;
                                }

                                // The description is the part before the trailing amount plus the
                                // whole next line. This branch therefore reads one line ahead and
                                // assumes the amount line is not the last one.
                                txt[0] = lineStart + finaltxt[stop + 1];

                                // Process date
                                if (DateTime.TryParseExact(txt[0].Substring(0, 10), "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date1))
                                {
                                    txt[2] = date1.ToString("yyyy-MM-dd");
                                    txt[0] = txt[0].Substring(11);

                                    Console.WriteLine(txt[2]);
                                }

                                Console.WriteLine("Nr operatie " + nrFact);

                                txt[3] = "NrOperatie" + nrFact;

                                txt[0] = ProcessExplicatii(txt[0], out bool isdebitfirst, out string coddebit, out bool newOptF, out string Furd);


                                // Unlike the bare-number branch, this branch sets the amount after
                                // ProcessExplicatii.
                                txt[1] = result2.ToString(CultureInfo.InvariantCulture);

                                if (valutaStraina)
                                {
                                    // Accounts for exchanged currency commissions
                                    try
                                    {
                                        int startIndex = txt[0].LastIndexOf("ECHIVALENT LEI ") + "ECHIVALENT LEI ".Length;
                                        int endIndex = txt[0].IndexOf("REF");
                                        txt[1] = txt[0].Substring(startIndex, endIndex - startIndex);
                                        if (decimal.TryParse(txt[1], NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out decimal extracted))
                                        {
                                            txt[1] = extracted.ToString(CultureInfo.InvariantCulture);
                                        }
                                        Console.WriteLine("Echivalent Lei = " + txt[1]);

                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine("Failed to extract Suma Echivalenta in Lei\n" + ex.ToString());
                                    }
                                }
                                

                                WriteToDatabase(txt, stop, finalPath, tipdoc, nrdoc, coddebit, codvaluta, nota, cursvaluta, isdebitfirst, newOptF, Furd);
                                txt[0] = "";
                                nrFact++;
                            }



                            // Advanced on every pass that does not take the skip paths. Those
                            // paths increment it themselves before continuing, which keeps stop
                            // equal to the index of line.
                            stop++;
                        }

                        // Writes the filtered lines to the path with its last three characters
                        // replaced by "txt". For a .txt input this path is the input file itself.
                        File.WriteAllLines(filePath.Substring(0, filePath.Length - 3) + "txt", finaltxt);

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("An error occurred while processing the file: " + ex.Message);
                    }
                   


                    Console.WriteLine();
                    Console.WriteLine("Press any key to exit.");
                    Console.ReadKey();
                }
            }
        }

        /// <summary>
        /// Only data[0] through data[2] are read. Each call opens its own connection, reads
        /// MAX(Crt), and inserts one row numbered one higher. Without a transaction between the
        /// read and the insert, two runs at once could get the same number.
        /// </summary>
        public static void WriteToDatabase(string[] data, int nrFact, string filePath, string tipdoc, string nrdoc, string coddebit, string codcredit, string nota, string valuta,bool debitfirst, bool useF, string Furd)
        {
            try
            {
                // Specify the ODBC connection string
                string connectionString = Environment.GetEnvironmentVariable("PDFFILEPROCESSOR_ODBC") ?? @"Driver=MySQL ODBC 5.1 Driver; 
				Server=db.example; 
				Database=accounting_db; 
				user=<db_user>; 
				password=<db_password>; pad_space=1; no_prompt=1;";

                // Create an instance of the OdbcConnection class
                using OdbcConnection conn = new OdbcConnection(connectionString);

                // Open the connection
                conn.Open();

                // Specify the ODBC command
                string selectCmd = "SELECT MAX(Crt) from extrase";
                string NrFactmax = "";
                // Create an instance of the OdbcCommand class

                OdbcCommand select = new OdbcCommand(selectCmd, conn);
                // On an empty table MAX returns DBNull, whose string form does not parse as an
                // int. In that case no row is inserted, but the line is still appended to the text
                // file.
                object?  result =  select.ExecuteScalar();                   

                if (useF == true)
                {
                    if (!string.IsNullOrEmpty(Furd))
                    {
                            NrFactmax = "F";
                    }
                }                    
                // If the result is not null, parse the incremented number and sum them up
                if (result != null && int.TryParse(result.ToString(), out int maxCrt))
                {
                    string sumapla = "0";
                    string sumainc = data[1];
                    
                    // Decides which column carries the amount. When debitfirst is true the amount
                    // goes to sumainc and sumapla is "0"; otherwise the two are swapped.
                    if (debitfirst == false) 
                    {
                        sumapla = data[1];
                        sumainc = "0";
                        
                    }

                    // Write the values into a new row
                    string insertCmd = "INSERT INTO extrase(explicatii, sumainc, sumapla, data, crt, crtfact) VALUES (?, ?, ?, ?, ?, ?)";
                                    
                                    Console.WriteLine("Insert comm:\n" + insertCmd);           

                    // ODBC binds '?' markers by position, so the order of the AddWithValue calls
                    // must match the column list; the parameter names are not used for binding.
                    using (OdbcCommand insert = new OdbcCommand(insertCmd, conn))
                    {
                        insert.Parameters.AddWithValue("explicatii", data[0]);
                        insert.Parameters.AddWithValue("sumainc", sumainc);
                        insert.Parameters.AddWithValue("sumapla", sumapla);
                        insert.Parameters.AddWithValue("data", data[2]);
                        // The new row's Crt is the previous maximum plus one, e.g. 57 becomes 58.
                        // crtfact is always 0.
                        insert.Parameters.AddWithValue("crt", ++maxCrt);
                        insert.Parameters.AddWithValue("crtfact", 0);

                        int insertresult = insert.ExecuteNonQuery();
                        if (insertresult <=0)
                        {
                            Console.WriteLine("Nu a putut fi adaugat clientul");
                        }
                        
                    }

                   
                }
                else
                {
                    Console.WriteLine("Failed to identify crt");
                }

                // The file line is "description;amount;date". The description can itself contain
                // ';', so field counts in this file can vary. The line is skipped if anything
                // earlier in the try block throws.
                var arraydata = new string[] { data[0] + ';' + data[1] + ';' + data[2]};

                // Store the row in the file
                File.AppendAllLines(filePath, arraydata);
                
                

                
            }
            catch (Exception ex)
            {
                // Print any errors to the console
                Console.WriteLine("Failed to write to database: " + ex.Message);
            }
        }

        //variabilele sunt chestie de tranzactie/thats it
        public static string ProcessExplicatii(string explicatii, out bool isdebitfirst, out string coddebit, out bool OptF,out string Furd)
        {
            //var pt validare debit/credit
            OptF = false;
            // All out values are set before the try block, so the catch path returns them with
            // these defaults or with whatever was set before the exception.
            isdebitfirst = false;
            coddebit = "604";
            Furd = "";

            try
            {
                // Sets the direction for every text beginning with "Incasare", including "Incasare
                // OP" and "Incasare Instant". The branches below never clear it.
                if (explicatii.StartsWith("Incasare"))
                {
                    isdebitfirst = true;
                }


                // Transactions

                if (explicatii.Contains("TEMU"))
                {
                    // temu
                    coddebit = "406";
                    // This check runs before every prefix check, so any text containing this
                    // marker takes this code and is returned unchanged.
                    return explicatii;
                }

                // Type: taxe
                if (explicatii.StartsWith("Comision")
                    || explicatii.StartsWith("Pachet IZI") 
                    || explicatii.StartsWith("Abonament BT 24"))
                {
                    coddebit = "627";
                    return explicatii;

                }
                // Type: "Plata OP"
                // Type: "Plata clienti speciali"
                // Type: "Incasare OP"
                if ((explicatii.StartsWith("Plata OP")
                    || explicatii.StartsWith("Incasare OP"))
                        || explicatii.StartsWith("Plata clienti speciali"))
                {
                    // Only "Plata OP" texts get a supplier lookup and a code. "Incasare OP" and
                    // special-client payments keep the default code and only have their prefix
                    // fields trimmed.
                    if(explicatii.StartsWith("Plata OP"))
                    {
                        Furd = CheckFurd(explicatii);

                        // Rambursari
                        if (explicatii.Contains("Rambursare"))
                        {
                            OptF = true;
                            coddebit = "4551";
                        }
                        else if (explicatii.Contains("ROC/Factura") || explicatii.Contains("Facturi res"))
                        {
                            OptF = true;
                            coddebit = "401";
                        }
                        else
                        {
                            OptF = true;
                            coddebit = "461";
                        }

                    }
                    
                    // Drops everything up to the second ';', or up to the first if there is only
                    // one. "Plata OP;ABC;rest" returns "rest". With no ';' both indexes are -1 and
                    // the whole text is returned.
                    int firstSemicolonIndex = explicatii.IndexOf(";");
                    int secondSemicolonIndex = explicatii.IndexOf(";", firstSemicolonIndex + 1);
                    if (secondSemicolonIndex > 0)
                    {
                        return explicatii.Substring(secondSemicolonIndex + 1);
                    }
                    return explicatii.Substring(firstSemicolonIndex + 1);
                }
                // Type: POS
                if (explicatii.StartsWith("Plata la POS"))
                {
                    Furd=CheckFurd(explicatii);
                    if (explicatii.Contains("TID"))
                    {
                        // Looks at the 60 characters starting at "TID" for company-form markers.
                        // If fewer than 60 remain, Substring throws, and the catch returns the
                        // original text with Furd already set.
                        string cut = explicatii.Substring(explicatii.IndexOf("TID")).Substring(0, 60);

                        if (cut.Contains("SRL") || cut.Contains("S R L") || cut.Contains("S.R.L.") || cut.Contains("EP*") || cut.Contains(" SA") || cut.Contains("Netopia"))
                        {
                            OptF = true;
                            coddebit = "401";
                        }
                        else if (cut.Contains("GOOGLE", StringComparison.OrdinalIgnoreCase))
                        {
                            OptF = true;
                            coddebit = "4012";
                        }
                        else
                        {
                            OptF = true;
                            coddebit = "461";
                        }
                        // POS texts are cut to start at "TID", or at "MID" when "TID" is absent.
                        // If neither is present, IndexOf returns -1, Substring throws, and the
                        // catch returns the text unchanged.
                        return explicatii.Substring(explicatii.IndexOf("TID"));
                    }
                    else
                    {
                        return explicatii.Substring(explicatii.IndexOf("MID"));
                    }
                }
                // Type: Incasare Instant / Depunere numerar
                if (explicatii.StartsWith("Incasare Instant") || explicatii.StartsWith("Depunere numerar"))
                {
                    // Keeps the text after the first ';' when one is present.
                    if(explicatii.IndexOf(';')>= 0)
                    {
                        return explicatii.Substring(explicatii.IndexOf(";") + 1);
                    }else
                        return explicatii;
                }
                if (explicatii.StartsWith("Data entry carduri"))
                {
                    isdebitfirst = true;
                    // Keeps 16 characters starting at offset 17 and everything from the first
                    // backslash on. A text without a backslash throws and is returned unchanged by
                    // the catch.
                    return explicatii.Substring(17, 16) + explicatii.Substring(explicatii.IndexOf('\\'));
                }

                return explicatii;
            }
            catch(Exception ex)
            {
                Console.WriteLine("Could not process explicatii: "+ex.ToString());
                return explicatii;
            }
        }

        /// <summary>
        /// Detects a line that ends with an amount. "12/03/2024 Plata la POS 1,234.50" gives Result
        /// 1234.50 and LineStart "12/03/2024 Plata la POS ". Lines without a '.' are rejected, so
        /// "1,234" does not count.
        /// </summary>
        public static bool CheckEndofLine(string line, out string LineStart, out decimal Result)
        {
            LineStart = "";
            Result = 0;

            // To not check these lines
            if (line.Contains("CURS SCHIMB", StringComparison.OrdinalIgnoreCase) || line.Contains("SOLD", StringComparison.OrdinalIgnoreCase)
                || line.Contains("RULAJ", StringComparison.OrdinalIgnoreCase) 
                || line.Contains("CUI", StringComparison.OrdinalIgnoreCase) || line.Contains("fonduri proprii", StringComparison.OrdinalIgnoreCase)
                || line.Contains("din care", StringComparison.OrdinalIgnoreCase) || line.Contains("nyaa",StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            string[] txt = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if(!line.Contains('.'))
                return false;

            // Used less rigorous system in order to make it faster, increased probability of fails 
            if (decimal.TryParse(txt[txt.Length - 1], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal result))
            {
                Result = result;
                // LastIndexOf finds the final token's last occurrence, so everything before the
                // amount, including the trailing space, is kept.
                LineStart = line.Substring(0, line.LastIndexOf(txt[txt.Length - 1]));
                return true;
            }else
                return false;

        }
        /// <summary>
        /// Re-reads listfirme.txt from the executable's directory on every call. Each line is
        /// "key=name", and the first line whose key appears in the text (case-insensitive) supplies
        /// the returned name, so line order sets priority. An empty string means the file is
        /// missing or no key matched.
        /// </summary>
        public static string CheckFurd(string explic)
        {
            string scriptDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string filePath = Path.Combine(scriptDirectory, "listfirme.txt");

            if (File.Exists(filePath))
            {
                string[] furnList = File.ReadAllLines(filePath);
                foreach (var furnizor in furnList)
                {
                    string[] components = furnizor.Split("=");

                    if (explic.Contains(components[0], StringComparison.OrdinalIgnoreCase))
                    {
                        Console.WriteLine("Firma" + components[1]);
                        return components[1];
                    }
                }
            }
            else
            {
                Console.WriteLine("listfirme.txt Not Found");
                return "";
            }
            return "";
            
        }
    }
}
