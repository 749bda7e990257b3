/*
 * Reads a version and serial pair for a named system from fixed text files and posts it to a
 * validation API, printing each returned status. Main picks a file path from the command-line
 * names, and getSerial splits the last line of that file into version and serial. The pair is
 * wrapped in a one-item list and handed to TrazerValidacao, which sends it as JSON and parses a
 * list of status objects. If no serial is found, nothing is sent, and the program prints a message
 * and waits for Enter.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace Sistemas
{
    /// <summary>
    /// Inside namespace Sistemas this type is found before the imported Newtonsoft attribute of the
    /// same name, so the [JsonProperty] used below binds here.
    /// </summary>
    internal class JsonPropertyAttribute : Attribute
    {
        private string v;

        public JsonPropertyAttribute(string v)
        {
            this.v = v;
        }
    }

    class Program
    {
        [DllImport("kernel32.dll", SetLastError = false)]
        static extern Int64 GetVolumeInformation(
    string PathName,
    StringBuilder VolumeNameBuffer,
    UInt32 VolumeNameSize,
    ref UInt32 VolumeSerialNumber,
    ref UInt32 MaximumComponentLength,
    ref UInt32 FileSystemFlags,
    StringBuilder FileSystemNameBuffer,
    UInt32 FileSystemNameSize);



        /// <summary>
        /// Reads the system names from args, and the last recognized name decides which files
        /// supply the serial and version.
        /// </summary>
        static void Main(string[] args)
        {
            string retornoSistemas = "";
            string retornoSerial = "";
            string retornoVersao = "";

            try
            {
                foreach (string sistema in args)
                {
                    // Every argument is stored, recognized or not, so after the loop this holds
                    // the last argument even if its serial came from an earlier one.
                    retornoSistemas = sistema;
                    if (sistema == "elmevex" || sistema == "ifood" || sistema == "djpdv")
                    {

                        // Index 0 of getSerial's result is the version and index 1 is the serial;
                        // a line without ';' yields one element, and ret[1] then throws into the
                        // catch below.
                        string[] ret = getSerial(@"C:\ElmeVex\versao.txt");

                        retornoSerial = ret[1];
                        retornoVersao = ret[0];

                    }
                    else if (sistema == "robdelivery")
                    {
                        string[] ret = getSerial(@"C:\ElmeVex\robdelivery\versaoROBDELIVERY.txt");

                        retornoSerial = ret[1];
                        retornoVersao = ret[0];

                    }
                    else if (sistema == "mgmifood")
                    {
                        string[] ret = getSerial(@"C:\ElmeVex\ifood\versao.txt");

                        retornoSerial = ret[1];
                        retornoVersao = ret[0];

                    }
                    else if (sistema == "mgmaiqfome")
                    {
                        string[] ret = getSerial(@"C:\ElmeVex\mgmaiqfome\versao.txt");

                        retornoSerial = ret[1];
                        retornoVersao = ret[0];

                    }
                    else if (sistema == "wpsfiscal")
                    {
                        // These systems read the version from their own file but the serial from
                        // the shared versao.txt.
                        retornoVersao = getSerial(@"C:\ElmeVex\versaoWPSFISCAL.txt")[0];
                        retornoSerial = getSerial(@"C:\ElmeVex\versao.txt")[1];

                    }
                    else if (sistema == "wpsdfe")
                    {
                        retornoVersao = getSerial(@"C:\ElmeVex\versaoDfe.txt")[0];
                        retornoSerial = getSerial(@"C:\ElmeVex\versao.txt")[1];

                    }
                }
            }
            catch
            {
                // Any failure clears the name and serial so the check below treats it as nothing
                // found; the version is left as it was.
                retornoSistemas = "";
                retornoSerial = "";
            }

            //Trazer validação na api

            if (retornoSistemas != "" && retornoSerial != "")
            {
                // The API takes a list, so the single pair is wrapped in one.
                var lst = new List<ParametrosParaEnvioValidacao>();

                lst.Add(new ParametrosParaEnvioValidacao()
                {
                    sistema = retornoSistemas,
                    serial = retornoSerial,
                    versao = retornoVersao
                });

                // TrazerValidacao returns an empty list on any error, so then no status lines are
                // printed.
                var lst2 = TrazerValidacao(lst);
                foreach (var s in lst2)
                {
                    Console.WriteLine(s.status);
                }


                Console.WriteLine(retornoSistemas);
                Console.WriteLine(retornoSerial);
                Console.WriteLine(retornoVersao);
            }
            else
            {
                // Reached when no argument matched or the file gave no serial; ReadLine keeps the
                // console open.
                Console.WriteLine("Nenhum sistema encontrado!");
                Console.ReadLine();
            }


        }

        public class ResultadoJsonValidacao
        {
            [JsonProperty("status")]
            public string status { get; set; }

        }

        /// <summary>
        /// Public fields serialize under their own names, so the JSON keys are serial, sistema and
        /// versao.
        /// </summary>
        public struct ParametrosParaEnvioValidacao
        {

            public string serial;
            public string sistema;
            public string versao;

        }

        /// <summary>
        /// Posts the list as a JSON array and deserializes the reply as a list of status objects.
        /// </summary>
        public static List<ResultadoJsonValidacao> TrazerValidacao(List<ParametrosParaEnvioValidacao> ListaEnvio)
        {
            try
            {
                // The urlValidacao app setting overrides the built-in endpoint.
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["urlValidacao"] ?? "http://validacao.example/api/v1/sistemasserial/");
                if (httpWebRequest != null)
                {

                    httpWebRequest.ContentType = "application/json";
                    httpWebRequest.Method = "POST";
                    // Five seconds; a timeout surfaces as a WebException and ends in the catch
                    // below.
                    httpWebRequest.Timeout = 5000;

                    httpWebRequest.Headers.Add("Cache-Control", "no-cache");

                    using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {

                        string json = JsonConvert.SerializeObject(ListaEnvio);

                        streamWriter.Write(json);

                    }

                    // HttpWebRequest throws a WebException for non-success HTTP codes, so only
                    // success replies reach the parser.
                    var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                    {
                        var result = streamReader.ReadToEnd();

                        var ret = JsonConvert.DeserializeObject<List<ResultadoJsonValidacao>>(result);

                        return ret;
                    }

                }
                else
                {
                    Console.WriteLine("Não foi possivel criar request na API!");
                    return new List<ResultadoJsonValidacao>();
                }


            }
            catch (Exception ex)
            {
                // Network, HTTP and JSON errors all end here with an empty list instead of
                // propagating to Main.
                Console.WriteLine("Ex: " + ex.Message);
                return new List<ResultadoJsonValidacao>();
            }

        }

        /// <summary>
        /// Returns the last line of the file split on ';', for example "1.2.3;ABC" gives {"1.2.3",
        /// "ABC"}.
        /// </summary>
        public static string[] getSerial(string caminho)
        {
            string retorno = "";
            try
            {
                // abrindo arquivo
                StreamReader arquivo = new StreamReader(@caminho);

                // criando novo obj de leitura
                String linha = "";

                // cria um novo arraylist
                ArrayList linhasArquivo = new ArrayList();

                // linha starts as "" so the loop runs at least once; ReadLine returns null at end
                // of file.
                while ((linha != null))
                {

                    // seta p conteudo do txt na linha
                    linha = arquivo.ReadLine();

                    //verifica se é uma linha em branco antes de adicionar ao arraylist
                    if ((linha != null))
                    {

                        // adiciona as linhas a lista no final do conteudo
                        linhasArquivo.Add(linha);

                    }
                }

                //fechando o arquivo
                arquivo.Close();


                //Var pra abrigar
                String[] ret;

                // guarda a ultima linha do arraylist
                foreach (Object linha_resultado in linhasArquivo)
                {
                    // Each pass overwrites retorno, so only the last line survives; an empty file
                    // leaves it "", and that splits into a one-element array.
                    retorno = (String)linha_resultado;
                }
                try
                {
                    ret = retorno.Split(';');
                }
                catch
                {
                    ret = new[] { "", "" };
                }

                return ret;
            }
            catch
            {
                // A missing or unreadable file gives two empty strings, which Main treats as no
                // serial found.
                return new[] { "", "" };
            }

        }
    }
}
