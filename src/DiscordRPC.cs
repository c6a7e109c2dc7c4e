using JNogueira.Discord.Webhook.Client;
using System;
using System.Linq;

namespace GTAV_Installer
{
    class DiscordRPC
    {
        public DiscordRPC()
        {

        }

        /// <summary>
        /// Assigned only by Init.
        /// </summary>
        public global::DiscordRPC.DiscordRpcClient client;

        public void Init()
        {
            this.client = new global::DiscordRPC.DiscordRpcClient("YOUR_DISCORD_APP_ID");
            this.client.OnReady += delegate (object sender, global::DiscordRPC.Message.ReadyMessage e)
            {
                Console.WriteLine("Received Ready from user {0}", e.User.Username);
            };

            this.client.OnPresenceUpdate += delegate (object sender, global::DiscordRPC.Message.PresenceMessage e)
            {
                Console.WriteLine("Received Update! {0}", e.Presence);
            };

            // Initialize must run before SetPresence so the client has a connection to send the
            // presence on.
            this.client.Initialize();

            this.client.SetPresence(new global::DiscordRPC.RichPresence
            {
                Details = "GTA Addon Car Installer",
                State = "Idling...",
                Assets = new global::DiscordRPC.Assets { LargeImageKey = "gta_large", LargeImageText = "GTA ACI v3.0.1b", SmallImageKey = "gta_small" }
            });
        }

        /// <summary>
        /// Init must have run first; until then client is null and this call throws.
        /// </summary>
        public void Update(string state)
        {
            client.SetPresence(new global::DiscordRPC.RichPresence
            {
                Details = "GTA Addon Car Installer",
                State = state,
                Assets = new global::DiscordRPC.Assets { LargeImageKey = "gta_large", LargeImageText = "GTA ACI v3.0.1b", SmallImageKey = "gta_small" }
            });
        }

        // This function is used to crash report
        public async void sendWebhook(string message)
        {
            DiscordWebhookClient dwc = new DiscordWebhookClient(Environment.GetEnvironmentVariable("DISCORD_WEBHOOK_URL") ?? "https://discord.com/api/webhooks/YOUR_WEBHOOK_ID/YOUR_WEBHOOK_TOKEN");
            // The embed text is the caller's message followed by a blank line and the Windows user
            // name of whoever runs the tool, so every report carries that name.
            DiscordMessage dm = new DiscordMessage("New Error!:grinning:", "GTA ACI",
            "https://avatars.example/avatar.png", false,
            new DiscordMessageEmbed[] { new DiscordMessageEmbed("Debug Message:thumbsup:", 0,
            new DiscordMessageEmbedAuthor("GTA ACI", null, null),
            "https://static.wikia.nocookie.net/logopedia/images/b/bf/Grand_Theft_Auto_V.svg/revision/latest?cb=20171114070702",
            message + "\n\nPC Username: " + Environment.UserName) });
            // async void means the caller cannot await this send or catch its failure; an
            // exception thrown while posting is raised on the calling synchronization context
            // instead.
            await dwc.SendToDiscord(dm, false);
        }
    }
}
