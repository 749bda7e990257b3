using System.Windows.Forms;

namespace EntradaNF
{
    public class Numeros
    {
        /// <summary>Deixa passar só dígitos, teclas de controle e uma vírgula decimal na caixa de texto.</summary>
        public void numero(KeyPressEventArgs e, object sender)
        {
            if (char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))
            {
                return;
            }
            e.Handled = !(e.KeyChar == ',' && sender is TextBox caixa && !caixa.Text.Contains(","));
        }
    }
}
