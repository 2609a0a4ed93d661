/*
 * Calls Program's static parsers directly, with no process or database. RegulileExplicatiilor
 * feeds ProcessExplicatii one description per row and checks the returned text and three out
 * values. FurnizorulDinListfirme checks the fourth out value against a listfirme.txt written
 * beside the test binaries. SumaLaCapatulLiniei checks CheckEndofLine splitting a trailing amount
 * off a line.
 */
using System;
using System.IO;
using Xunit;

namespace PdfFileProcessor.Tests
{
    public class ExplicatiiTests
    {
        /// <summary>
        /// Each row gives a description, the text ProcessExplicatii should return, then the
        /// expected debit-first flag, code and optF flag; rows whose expected text equals the
        /// input, such as the TEMU line or TID:1 SCURT, expect nothing to be cut.
        /// </summary>
        [Theory]
        [InlineData("Plata la POS TEMU.COM DUBLIN", "Plata la POS TEMU.COM DUBLIN", false, "406", false)]
        [InlineData("Comision plata OP", "Comision plata OP", false, "627", false)]
        [InlineData("Plata OP;ANAF;RO33TREZ0000000000000004;Rambursare TVA", "RO33TREZ0000000000000004;Rambursare TVA", false, "4551", true)]
        [InlineData("Plata OP;FURNIZOR SRL;RO22BTRL0000000000000003;Facturi restante", "RO22BTRL0000000000000003;Facturi restante", false, "401", true)]
        [InlineData("Plata OP;ION POPESCU;RO44BTRL0000000000000005;avans", "RO44BTRL0000000000000005;avans", false, "461", true)]
        [InlineData("Incasare OP;CLIENT SRL;plata factura", "plata factura", true, "604", false)]
        [InlineData("Plata la POS card VISA TID:12345678 MEGA IMAGE S.R.L. BUCURESTI RO valoare 45.50 RON",
            "TID:12345678 MEGA IMAGE S.R.L. BUCURESTI RO valoare 45.50 RON", false, "401", true)]
        [InlineData("Plata la POS card VISA TID:87654321 GOOGLE *YouTube g.co/helppay# US valoare 9.99 USD",
            "TID:87654321 GOOGLE *YouTube g.co/helppay# US valoare 9.99 USD", false, "4012", true)]
        [InlineData("Plata la POS card VISA TID:11223344 FARMACIA DONA BUCURESTI RO valoare tranzactie: 30.00 RON",
            "TID:11223344 FARMACIA DONA BUCURESTI RO valoare tranzactie: 30.00 RON", false, "461", true)]
        [InlineData("Plata la POS card VISA MID:99887766 PARCARE", "MID:99887766 PARCARE", false, "604", false)]
        [InlineData("Plata la POS card VISA TID:1 SCURT", "Plata la POS card VISA TID:1 SCURT", false, "604", false)]
        [InlineData("Incasare Instant;CLIENT SRL;RO11BTRL0000000000000002", "CLIENT SRL;RO11BTRL0000000000000002", true, "604", false)]
        [InlineData("Depunere numerar ghiseu", "Depunere numerar ghiseu", false, "604", false)]
        [InlineData("Transfer intern", "Transfer intern", false, "604", false)]
        public void RegulileExplicatiilor(string explicatii, string text, bool debitFirst, string codDebit, bool optF)
        {
            // The fourth out value is discarded here; the tuple on the next line checks the other
            // three in one assertion, so a failure shows all of them together.
            Assert.Equal(text, Program.ProcessExplicatii(explicatii, out bool isdebitfirst, out string coddebit, out bool newOptF, out _));
            Assert.Equal((debitFirst, codDebit, optF), (isdebitfirst, coddebit, newOptF));
        }

        [Fact]
        public void FurnizorulDinListfirme()
        {
            string list = Path.Combine(AppContext.BaseDirectory, "listfirme.txt");
            // Runs before listfirme.txt is written, so absent holds the result with no list
            // present, which is expected to be empty.
            Program.ProcessExplicatii("Plata OP;FURNIZOR SRL;RO22;ROC/Factura 34", out _, out _, out _, out string absent);
            // The key is lowercase while the description has FURNIZOR SRL, so the expected F123
            // relies on a match that ignores case; ALTA FIRMA has no entry and expects an empty
            // result.
            File.WriteAllLines(list, new[] { "MEGA IMAGE=F200", "furnizor srl=F123" });
            try
            {
                Program.ProcessExplicatii("Plata OP;FURNIZOR SRL;RO22;ROC/Factura 34", out _, out _, out _, out string furd);
                Program.ProcessExplicatii("Plata OP;ALTA FIRMA;RO22;ROC/Factura 35", out _, out _, out _, out string other);
                Assert.Equal(("", "F123", ""), (absent, furd, other));
            }
            finally
            {
                // Deleted even when an assertion fails, so no later test finds the list beside the
                // binaries.
                File.Delete(list);
            }
        }

        /// <summary>
        /// Only the first row ends in a bare amount: it expects true, the line up to the amount
        /// with its trailing space, and 45.50; the others expect false, an empty start and 0.
        /// </summary>
        [Theory]
        [InlineData("05/03/2024 Plata la POS non-BT cu card VISA 45.50", true, "05/03/2024 Plata la POS non-BT cu card VISA ", "45.50")]
        [InlineData("SOLD FINAL 1,254.50", false, "", "0")]
        [InlineData("CURS SCHIMB EUR/RON 4.9760", false, "", "0")]
        [InlineData("Comision plata OP 5", false, "", "0")]
        [InlineData("TID:12345678 valoare tranzactie: 45.50 RON", false, "", "0")]
        public void SumaLaCapatulLiniei(string line, bool found, string lineStart, string result)
        {
            // Amounts arrive as strings and are parsed here because decimal cannot be an attribute
            // argument.
            Assert.Equal((found, lineStart, decimal.Parse(result)), (Program.CheckEndofLine(line, out string start, out decimal amount), start, amount));
        }
    }
}
