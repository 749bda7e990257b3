/*
 * Lays out a product name and its price in lines of finalp columns: the first line holds the start
 * of the name and the right-aligned price, and later lines continue the name.
 */
using System;

namespace EvviRel.Modulos
{
	internal partial class Impressao
	{
		private static string EscreveProdutoEPreco(int finalp, string precoItem, string nomeproduto)
		{
			int posicao = 0;
			// For example, with finalp 10, price "5,00" and a 12-character name, ceil(16/10) gives
			// 2 lines.
			int totalLinhas = checked((int)Math.Ceiling((double)(nomeproduto.Length + precoItem.Length) / (double)finalp));
			string resultado = "";
			int primeiraLinha = 0;
			checked
			{
				int ultimaLinha = totalLinhas - 1;
				for (int linha = primeiraLinha; linha <= ultimaLinha; linha++)
				{
					int tamanho = finalp;
					if (linha == 0)
					{
						tamanho -= precoItem.Length;
						if (nomeproduto.Length <= tamanho)
						{
							tamanho = nomeproduto.Length;
						}
						resultado = resultado + nomeproduto.Substring(posicao, tamanho) + " " + precoItem.PadLeft(finalp - tamanho) + Environment.NewLine;
					}
					else
					{
						if (totalLinhas == linha + 1)
						{
							// The last line takes whatever remains of the name, while middle lines
							// take finalp characters each.
							tamanho = nomeproduto.Length - posicao;
						}
						resultado = resultado + nomeproduto.Substring(posicao, tamanho) + Environment.NewLine;
					}
					posicao += tamanho;
				}
				return resultado;
			}
		}
	}
}
