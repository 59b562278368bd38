namespace jalraren.Models
{
    /// <summary>
    /// The answer of the /token login request.
    /// </summary>
    public class TokenResponseModel
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
    }
}
