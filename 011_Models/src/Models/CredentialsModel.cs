/*
 * Holds one store's linked credentials and state for notification binding. Setting AuthCode
 * derives Loja and loads that store's token from the database. Changing InterruptionId writes it
 * back to the store table. A StatusLoja change runs the OnStatusLojaChanged callback and refreshes
 * IsPaused.
 */
using PelriRa.Models.iFood;
using System;
namespace PelriRa.Models
{
    public class CredentialsModel : BaseNotifyProperty
    {
        private string authCode;
        private string authCodeVerifier;
        private string interruptionId;
        private string loja;
        private string merchantId;
        private string nome;
        private StatusLoja statusLoja;

        public string AuthCode
        {
            get => authCode;
            set
            {
                SetProperty(ref authCode, value);
                // The token is loaded on every non-blank assignment, even if AuthCode did not
                // change. Loja is the code with hyphens removed, so "ab-12-cd" gives "ab12cd".
                // When no token row matches, Token becomes an empty TokenModel rather than null.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    Loja = value.Replace("-", "");
                    Token = DataAccess.QueryFirst<TokenModel>("SELECT loja, accessToken, refreshToken, typeToken AS 'Type', expiresIn, dataInicio FROM ifoodtokens WHERE loja = @Loja", new { Loja }) ?? new TokenModel();
                }
                else
                {
                    // A blank code clears Loja but leaves Token as it was.
                    Loja = "";
                }
            }
        }
        public string AuthCodeVerifier { get => authCodeVerifier; set => SetProperty(ref authCodeVerifier, value); }
        public string InterruptionId
        {
            get => interruptionId;
            // The database update runs only when the id actually changes, and it uses the current
            // authCode to pick the row.
            set => SetProperty(ref interruptionId, value, () =>
            {
                DataAccess.ExecuteAsync("UPDATE lojaifood SET InterruptionId = @InterruptionId WHERE AuthCode = @AuthCode", new { interruptionId, authCode });
            });
        }
        /// <summary>
        /// InterruptionStart and InterruptionTime are plain properties and raise no change
        /// notification.
        /// </summary>
        public DateTime? InterruptionStart { get; set; }
        public int InterruptionTime { get; set; }
        public string Loja { get => loja; private set => SetProperty(ref loja, value); }
        public string MerchantId { get => merchantId; set => SetProperty(ref merchantId, value); }
        public string Nome { get => nome; set => SetProperty(ref nome, value); }
        public bool IsPaused => StatusLoja == StatusLoja.PAUSED;
        public Action OnStatusLojaChanged { get; set; }
        public StatusLoja StatusLoja { get => statusLoja; set => SetProperty(ref statusLoja, value, StatusLojaChanged); }
        public TokenModel Token { get; set; }

        /// <summary>
        /// Runs after StatusLoja changes, on whatever thread set it. IsPaused has no field of its
        /// own, so its notification is raised here.
        /// </summary>
        private void StatusLojaChanged()
        {
            OnStatusLojaChanged?.Invoke();
            OnPropertyChanged(nameof(IsPaused));
        }
    }
}
