/*
 * Wraps a product name across fixed-width lines and puts its price right-aligned on the first
 * line.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
namespace EvvoVik.Modulos
{
	internal partial class Impressao
	{
		private static string EscreveProdutoEPreco(int finalp, string precoItem, string nomeproduto)
		{
			int num = 0;
			// The line count covers the name plus the price, so a 10-character name and a
			// 4-character price at width 8 give 2 lines.
			double num2 = Math.Ceiling((double)(nomeproduto.Length + precoItem.Length) / (double)finalp);
			string text = "";
			for (int i = 0; (double)i < num2; i++)
			{
				int num3 = finalp;
				if (i == 0)
				{
					num3 -= precoItem.Length;
					if (nomeproduto.Length <= num3)
					{
						num3 = nomeproduto.Length;
					}
					text = text + nomeproduto.Substring(num, num3) + " " + precoItem.PadLeft(finalp - num3) + Environment.NewLine;
				}
				else
				{
					if (num2 == (double)(i + 1))
					{
						// The last line takes every remaining name character.
						num3 = nomeproduto.Length - num;
					}
					text = text + nomeproduto.Substring(num, num3) + Environment.NewLine;
				}
				// num marks where the next line's slice of the name begins.
				num += num3;
			}
			return text;
		}
	}
}
