/*
 * Checks the program against files in a fresh temp folder. Reading a list file should pick the
 * newest DLC it contains and name the other archives. A generated file should read back the same
 * way. TokenService should refuse a token the TokenServer program turns down. Settings should
 * survive an XML round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DpFileList_Generator.Model;
using DpFileList_Generator.Utils;
using Xunit;

namespace DpFileList_Generator.Tests
{
    public class JobTests
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        /// <summary>
        /// Builds a record the way GenerateDpFile does: 48 zero bytes with the ASCII name from
        /// offset 16.
        /// </summary>
        private static byte[] Line(string name)
        {
            byte[] line = new byte[48];
            Encoding.ASCII.GetBytes(name).CopyTo(line, 16);
            return line;
        }

        private List<CsvDlc> Dlcs()
        {
            string csv = Path.Combine(dir, "dlc.csv");
            // Writes the header and two DLCs, Old and New, each with script line e_N.filelist and
            // cpk line dlc_N.cpk. ToHexString gives uppercase hex, which base-16 parsing accepts.
            File.WriteAllText(csv, "Name,ScriptHex,CpkHex\nOld," + Convert.ToHexString(Line("e_1.filelist")) + ","
                + Convert.ToHexString(Line("dlc_1.cpk")) + "\nNew," + Convert.ToHexString(Line("e_2.filelist")) + ","
                + Convert.ToHexString(Line("dlc_2.cpk")) + "\n");
            return Helper.ReadDlcCsv(csv);
        }

        // The reader's steps in Handler's order.
        private static (CsvDlc, List<string>) Open(string bin, List<CsvDlc> dlcs)
        {
            DpFileListReaderProgram reader = new DpFileListReaderProgram();
            List<List<string>> cpkList = reader.ReadDpFileAsHex(bin);
            reader.RemoveLines(new List<CsvDlc> { new CsvDlc() }, cpkList);
            CsvDlc latest = reader.GetLatestDlc(dlcs, cpkList);
            reader.RemoveLines(dlcs, cpkList);
            return (latest, reader.HexToString(cpkList));
        }

        [Fact]
        public void OpenSelectsNewestDlcAndNamesListedArchives()
        {
            string bin = Path.Combine(dir, "DpFileList.bin");
            // Both script lines are present but only New's cpk line. The test expects New, and
            // only a.cpk and c.cpk once every DLC line is gone.
            File.WriteAllBytes(bin, new[] { "e_1.filelist", "a.cpk", "e_2.filelist", "dlc_2.cpk", "c.cpk" }.SelectMany(Line).ToArray());
            new[] { "a", "b", "c" }.ToList().ForEach(n => File.WriteAllText(Path.Combine(dir, n + ".cpk"), ""));

            Assert.Equal(3, Helper.getAllCpkFiles("cpk", dir).Count);
            (CsvDlc dlc, List<string> names) = Open(bin, Dlcs());
            Assert.Equal("New", dlc.Name);
            Assert.Equal(new[] { "a.cpk", "c.cpk" }, names);
            File.WriteAllBytes(bin, Line("a.cpk"));
            // A file holding no DLC line yields no DLC.
            Assert.Null(Open(bin, Dlcs()).Item1);
        }

        [Fact]
        public void GeneratedFileOpensWithDlcAndTickedArchives()
        {
            string bin = Path.Combine(dir, "DpFileList.bin");
            List<CsvDlc> dlcs = Dlcs();
            // Here b is unticked, so the file holds New's two lines and records for a.cpk and
            // c.cpk only.
            List<NewCBLI> cpks = new[] { "a", "b", "c" }.Select(n => new NewCBLI { Name = n + ".cpk", IsChecked = n != "b" }).ToList();

            new DpFileListGeneratorProgram().GenerateDpFile(dlcs[1], cpks, bin);

            (CsvDlc dlc, List<string> names) = Open(bin, dlcs);
            // The reader must return the very object from the list passed in.
            Assert.Same(dlcs[1], dlc);
            Assert.Equal(new[] { "a.cpk", "c.cpk" }, names);
        }

        [Fact]
        public void TokenServerStandInRefusesToken()
        {
            // Port 0 lets the system pick a free loopback port, which is released again for the
            // server to take.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string address = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            HttpListener server = TokenServer.Program.Start(address);
            StringWriter log = new StringWriter();
            // Output is redirected before the call. The server logs before closing its response,
            // and isJwtValid waits for that response, so the line is already in the log when the
            // assert runs.
            Console.SetOut(log);

            Assert.False(new TokenService(address).isJwtValid("a.jwt"));
            Assert.Contains("Refused token a.jwt", log.ToString());
            server.Stop();
        }

        [Fact]
        public void SettingsReadBackAsWritten()
        {
            string xml = Path.Combine(dir, "settings.xml");
            new XMLHandler().WriteXML(new MySettings { Token = "t", AutomaticUpdatesEnabled = true, AutomaticUpdatesIntervall = "every week" }, xml);

            MySettings settings = new XMLHandler().ReadXML(xml);
            Assert.Equal(("t", true, "every week"), (settings.Token, settings.AutomaticUpdatesEnabled, settings.AutomaticUpdatesIntervall));
        }
    }
}
