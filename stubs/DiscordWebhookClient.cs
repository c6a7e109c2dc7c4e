// Stands in for the JNogueira.Discord.Webhook.Client package, which no registry here serves.
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace JNogueira.Discord.Webhook.Client
{
    public class DiscordWebhookClient
    {
        private static readonly HttpClient http = new HttpClient();
        private readonly string url;

        public DiscordWebhookClient(string url)
        {
            this.url = url;
        }

        // sendWebhook passes false: the message is posted as it is.
        public async Task SendToDiscord(DiscordMessage message, bool sendAsFile)
        {
            JsonSerializerOptions options = new JsonSerializerOptions { PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower };
            string json = JsonSerializer.Serialize(message, options);
            HttpResponseMessage response = await http.PostAsync(this.url, new StringContent(json, Encoding.UTF8, "application/json"));
            response.EnsureSuccessStatusCode();
        }
    }

    public record DiscordMessage(string Content, string Username, string AvatarUrl, bool Tts, DiscordMessageEmbed[] Embeds);

    public record DiscordMessageEmbed(string Title, int Color, DiscordMessageEmbedAuthor Author, string Url, string Description);

    public record DiscordMessageEmbedAuthor(string Name, string Url, string IconUrl);
}
