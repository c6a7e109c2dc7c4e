using System;

namespace GTAV_Installer
{
    class Program
    {
        static void Main()
        {
            DiscordRPC rpc = new DiscordRPC();
            rpc.Init();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    rpc.Update(line);
                }
                catch (Exception ex)
                {
                    rpc.sendWebhook(ex.ToString());
                }
            }
        }
    }
}
