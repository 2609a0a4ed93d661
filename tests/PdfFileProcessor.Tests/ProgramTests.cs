/*
 * Runs the built program end to end as a child dotnet process against the database named by
 * PDFFILEPROCESSOR_ODBC. Each test writes a statement text file into a fresh temp folder, calls
 * Run, then checks the _operatii.txt written beside it, the extrase rows above the seeded crt 7
 * and, in one case, the rewritten statement itself. ResetTable must come before Run so new rows
 * are numbered from 8. The database and the optional files beside the test binaries are shared,
 * which is why the assembly attribute turns parallel runs off.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using Xunit;

// Testele folosesc acelasi dosar (fisierele optionale) si aceeasi baza de date
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PdfFileProcessor.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Read on each access and throws when unset; only BazaDeDateInaccesibila never touches it,
        /// so every other test fails without the variable.
        /// </summary>
        static string Odbc => Environment.GetEnvironmentVariable("PDFFILEPROCESSOR_ODBC")
            ?? throw new InvalidOperationException("Seteaza PDFFILEPROCESSOR_ODBC (vezi README.md)");

        // Programul construit, pornit ca la o tragere a fisierului peste el, cu intrarea redirectata
        static string Run(string odbc, params string[] args)
        {
            // Input, output and error are all redirected; the program path and arguments go
            // through ArgumentList, so a path containing spaces stays one argument.
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "PdfFileProcessor.dll"));
            foreach (string arg in args)
                start.ArgumentList.Add(arg);
            // The child gets its connection string through the environment, which lets a test pass
            // a different one than the variable set for the test run.
            start.Environment["PDFFILEPROCESSOR_ODBC"] = odbc;
            // Setarile regionale romanesti (virgula zecimala), ca pe calculatorul din contabilitate
            start.Environment["LC_ALL"] = "ro_RO.UTF-8";
            using var process = Process.Start(start);
            // Closing input at once means any read the program makes from the console sees end of
            // input instead of blocking the test.
            process.StandardInput.Close();
            // Error is drained in the background while output is read, so neither pipe can fill up
            // and stall the child; the error text is then dropped and only output is returned.
            var error = process.StandardError.ReadToEndAsync();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            error.Wait();
            return output;
        }

        static string Statement(string name, params string[] lines)
        {
            // A new temp subfolder per call lets several tests use the same file name, and the
            // _operatii.txt output lands in that folder; lines are joined with \n and have no
            // trailing newline.
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, name);
            File.WriteAllText(path, string.Join("\n", lines));
            return path;
        }

        static object Execute(string sql)
        {
            using var conn = new OdbcConnection(Odbc);
            conn.Open();
            // Opens a new connection per call; the scalar is only used for COUNT(*), and the
            // results of DELETE and INSERT are ignored.
            return new OdbcCommand(sql, conn).ExecuteScalar();
        }

        // Tabelul extrase cu un prim rand (crt 7), ca in contabilitate
        static void ResetTable(bool firstRow = true)
        {
            // With only the seed row left, the expected crt values of new rows are 8, 9, 10;
            // firstRow false leaves the table empty for the no-row test.
            Execute("DELETE FROM extrase");
            if (firstRow)
                Execute("INSERT INTO extrase(crt, crtfact, data, explicatii, sumainc, sumapla) VALUES (7, 0, '2024-02-29', 'sold initial', 0, 0)");
        }

        static List<string> NewRows()
        {
            var rows = new List<string>();
            using var conn = new OdbcConnection(Odbc);
            conn.Open();
            // Only rows above the seed are read, in crt order, each as
            // crt|date|explicatii|sumainc|sumapla, with the date formatted explicitly so it does
            // not follow the locale.
            using var reader = new OdbcCommand("SELECT crt, data, explicatii, sumainc, sumapla FROM extrase WHERE crt > 7 ORDER BY crt", conn).ExecuteReader();
            while (reader.Read())
                rows.Add($"{reader[0]}|{reader.GetDate(1):yyyy-MM-dd}|{reader[2]}|{reader[3]}|{reader[4]}");
            return rows;
        }

        // Liniile din <nume>_operatii.txt, unite cu '|'
        static string Operatii(string statementPath) =>
            string.Join("|", File.ReadAllLines(statementPath.Substring(0, statementPath.Length - 4) + "_operatii.txt"));

        /// <summary>
        /// Opening lines expected in _operatii.txt when no dateextrs.txt sits beside the binaries;
        /// the foreign-currency test writes that file and gets other values.
        /// </summary>
        const string Header = "nota = 40|tipdoc = extrs|nrdoc = RO99 BT|codvaluta = 5121";

        /// <summary>
        /// A two-page statement: indices 0–2 and 8–10 are page headers, the FURNIZOR line has no
        /// date of its own, and the RULAJ and SOLD lines close it.
        /// </summary>
        static readonly string[] Extras =
        {
            "BANCA TRANSILVANIA",
            "Extras de cont",
            "Data Descriere Debit Credit",
            "SOLD ANTERIOR 1,000.00",
            "01/03/2024 Incasare OP;CLIENT SRL;RO11BTRL0000000000000002;plata factura 12",
            "500.00",
            "Plata OP;FURNIZOR SRL;RO22BTRL0000000000000003;ROC/Factura 34",
            "200.00",
            "BANCA TRANSILVANIA",
            "Extras de cont pagina 2",
            "Data Descriere Debit Credit",
            "02/03/2024 Comision plata OP",
            "5.00",
            "RULAJ ZI 205.00 500.00",
            "SOLD FINAL 1,295.00",
        };

        [Fact]
        public void ExtrasCuSumelePeLiniiProprii()
        {
            ResetTable();
            string path = Statement("extras.txt", Extras);

            Run(Odbc, path);

            // The second operation takes 2024-03-01 from the line before it, and each party name
            // is cut while the account and the rest of the text stay.
            Assert.Equal(Header + "|RO11BTRL0000000000000002;plata factura 12;500.00;2024-03-01"
                + "|RO22BTRL0000000000000003;ROC/Factura 34;200.00;2024-03-01|Comision plata OP;5.00;2024-03-02",
                Operatii(path));
            // The Incasare lands in sumainc, and the two payments land in sumapla.
            Assert.Equal(new[]
            {
                "8|2024-03-01|RO11BTRL0000000000000002;plata factura 12|500.00|0.00",
                "9|2024-03-01|RO22BTRL0000000000000003;ROC/Factura 34|0.00|200.00",
                "10|2024-03-02|Comision plata OP|0.00|5.00",
            }, NewRows());
            // The statement is rewritten without the page-header lines, keeping the remaining
            // lines in their order.
            Assert.Equal(new[] { Extras[3], Extras[4], Extras[5], Extras[6], Extras[7], Extras[11], Extras[12], Extras[13], Extras[14] },
                File.ReadAllLines(path));
        }

        // Mai multe operatii decat conexiunile permise de MariaDB (151)
        [Fact]
        public void ExtrasCuMulteOperatii()
        {
            ResetTable();
            var lines = new List<string> { "SOLD ANTERIOR 1,000.00" };
            // Each operation is a dated line plus an amount line, 200 operations in all.
            for (int i = 0; i < 200; i++)
                lines.AddRange(new[] { "04/03/2024 Comision plata OP " + i, "1.00" });
            string path = Statement("mare.txt", lines.ToArray());

            Run(Odbc, path);

            Assert.Equal(200, NewRows().Count);
            // 204 is the four header lines plus one line per operation.
            Assert.Equal(204, Operatii(path).Split('|').Length);
        }

        [Fact]
        public void ExtrasCuSumaLaCapatulLiniei()
        {
            ResetTable();
            string path = Statement("pos.txt",
                "BANCA TRANSILVANIA",
                "Extras de cont",
                "Data Descriere Debit Credit",
                "SOLD ANTERIOR 1,000.00",
                "05/03/2024 Plata la POS non-BT cu card VISA 45.50",
                "TID:12345678 MEGA IMAGE SRL BUCURESTI RO valoare tranzactie: 45.50 RON",
                "06/03/2024 Incasare Instant 300.00",
                ";CLIENT SRL;RO11BTRL0000000000000002 plata factura",
                "SOLD FINAL 1,254.50");

            Run(Odbc, path);

            // Amounts come from the end of the dated lines, and the text is the following line
            // with its leading semicolon dropped.
            Assert.Equal(Header + "|TID:12345678 MEGA IMAGE SRL BUCURESTI RO valoare tranzactie: 45.50 RON;45.50;2024-03-05"
                + "|CLIENT SRL;RO11BTRL0000000000000002 plata factura;300.00;2024-03-06",
                Operatii(path));
            Assert.Equal(new[]
            {
                "8|2024-03-05|TID:12345678 MEGA IMAGE SRL BUCURESTI RO valoare tranzactie: 45.50 RON|0.00|45.50",
                "9|2024-03-06|CLIENT SRL;RO11BTRL0000000000000002 plata factura|300.00|0.00",
            }, NewRows());
        }

        [Fact]
        public void ValutaStrainaIaSumaDinEchivalentLei()
        {
            ResetTable();
            string config = Path.Combine(AppContext.BaseDirectory, "dateextrs.txt");
            // Written beside the binaries where the program reads it; the expected header below
            // shows four of its five keys, without cursvaluta.
            File.WriteAllLines(config, new[] { "nota=50", "tipdoc=extrv", "nrdoc=RO98 BT EUR", "codvaluta=5124", "cursvaluta=4.9760" });
            try
            {
                string path = Statement("eur.txt",
                    "BANCA TRANSILVANIA",
                    "Data Descriere Debit Credit",
                    "SOLD ANTERIOR 100.00",
                    "07/03/2024 Comision plata OP",
                    "CURS SCHIMB 4.9760 ECHIVALENT LEI 24.88",
                    "REF: 991",
                    "5.00",
                    "SOLD FINAL 95.00");

                string output = Run(Odbc, path);

                Assert.Contains("Valuta Straina", output);
                // The amount taken is the ECHIVALENT LEI value 24.88, not 5.00, and the three
                // lines before the amount are joined with no separator.
                Assert.Equal("nota = 50|tipdoc = extrv|nrdoc = RO98 BT EUR|codvaluta = 5124"
                    + "|Comision plata OPCURS SCHIMB 4.9760 ECHIVALENT LEI 24.88REF: 991;24.88;2024-03-07",
                    Operatii(path));
                Assert.Equal(new[] { "8|2024-03-07|Comision plata OPCURS SCHIMB 4.9760 ECHIVALENT LEI 24.88REF: 991|0.00|24.88" }, NewRows());
            }
            finally
            {
                // Removed even when an assertion fails, so the other tests keep the default
                // header.
                File.Delete(config);
            }
        }

        [Fact]
        public void FaraArgumentSauFisier()
        {
            // Covers both messages: no argument at all, then a path in the temp folder that is
            // never created.
            Assert.Contains("Please drag and drop a text file onto this executable.", Run(Odbc));
            string missing = Path.Combine(Path.GetTempPath(), "lipsa.txt");
            Assert.Contains("The file " + missing + " does not exist.", Run(Odbc, missing));
        }

        [Fact]
        public void BazaDeDateInaccesibila()
        {
            string path = Statement("extras.txt", Extras);

            // Port 1 makes the connection fail, and this test never reads PDFFILEPROCESSOR_ODBC.
            string output = Run("Driver={MariaDB Unicode};Server=127.0.0.1;Port=1;Database=accounting_db;User=nimeni;Password=nimic;", path);

            Assert.Contains("Failed to write to database: ", output);
            // The _operatii.txt file is still written, holding the header alone.
            Assert.Equal(Header, Operatii(path));
        }

        [Fact]
        public void TabelGolNuPrimesteRanduri()
        {
            ResetTable(firstRow: false);
            string path = Statement("extras.txt", Extras);

            string output = Run(Odbc, path);

            // With no seed row the program reports it cannot find crt, yet the _operatii.txt lines
            // are the same as with a seeded table.
            Assert.Contains("Failed to identify crt", output);
            Assert.Equal(Header + "|RO11BTRL0000000000000002;plata factura 12;500.00;2024-03-01"
                + "|RO22BTRL0000000000000003;ROC/Factura 34;200.00;2024-03-01|Comision plata OP;5.00;2024-03-02",
                Operatii(path));
            // COUNT(*) comes back as whatever type the driver gives, hence the conversion; zero
            // rows means nothing was inserted.
            Assert.Equal(0L, Convert.ToInt64(Execute("SELECT COUNT(*) FROM extrase")));
        }
    }
}
