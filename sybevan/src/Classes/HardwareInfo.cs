/*
 * Records this computer in sybevan_sys.sy_hardware at login. save inserts a row for the machine,
 * or updates the existing row's user, OS, network text and login time when the insert hits a
 * duplicate key. GetNetwork builds the network text that save stores.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using MySql.Data.MySqlClient;

namespace sybevan
{
    /// <summary>
    /// This computer as the logins record it: its name, OS and network (sybevan_sys.sy_hardware).
    /// </summary>
    public static class HardwareInfo
    {
        // Host name and IPv4 addresses, e.g. "PC01 (192.168.1.5)".
        public static string GetNetwork()
        {
            string[] ips = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.Address.ToString()).Distinct().ToArray();
            return Environment.MachineName + " (" + string.Join(", ", ips) + ")";
        }

        // One row per computer, updated at each login with the logged-in user.
        public static void save()
        {
            using (MySqlConnection con = new MySqlConnection(_system.MySysCon.ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand(
                "INSERT INTO sybevan_sys.sy_hardware (computer, use_id, os, network, last_login) VALUES (@computer, @use_id, @os, @network, NOW()) " +
                "ON DUPLICATE KEY UPDATE use_id=VALUES(use_id), os=VALUES(os), network=VALUES(network), last_login=NOW()", con))
            {
                cmd.Parameters.AddWithValue("@computer", Environment.MachineName);
                cmd.Parameters.AddWithValue("@use_id", _system.UserId);
                cmd.Parameters.AddWithValue("@os", Environment.OSVersion.VersionString);
                cmd.Parameters.AddWithValue("@network", GetNetwork());
                // The using blocks close the connection even when ExecuteNonQuery throws, and the
                // exception reaches the caller.
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
