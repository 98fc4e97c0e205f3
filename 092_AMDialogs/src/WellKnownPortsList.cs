/*
 * Builds a list of port numbers, each paired with a short service description, and fills it from
 * the constructor so every new instance starts with the same entries. The type is an ordinary
 * generic list, so callers can add, remove or reorder entries afterwards. Nothing keeps the
 * numbers sorted or unique once construction is over.
 */
using System.Collections.Generic;

namespace AM.Dialogs
{
    /// <summary>
    /// class providing static List for list of Well Known Ports
    /// </summary>
    public class WellKnownPortsList : List<WellKnownPort>
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public WellKnownPortsList()
        {
            // Initialise is private and runs only here, so each new list gets its own set of
            // WellKnownPort objects. Two instances share no entries, and editing a port's number
            // or description in one list does not change another.
            this.Initialise();
        }
        #endregion 

        #region Methods
        /// <summary>
        /// method to create a list of Well Known Ports
        ///  List created is based on information from http://www.iana.org/assignments/port-numbers
        ///  Ranges and ports that are not assigned by IANA are excluded.
        /// </summary>
        private void Initialise()
        {
            // Each line adds one entry, 190 in all, in strictly ascending port order, so no number
            // repeats. Showing the list in insertion order therefore shows it sorted by number.
            // Finding a given number still means scanning, because the list has no index.
            this.Add(new WellKnownPort(1, "TCPMUX (TCP Port Service Multiplexor)"));
            // Descriptions are fixed English literals and are not looked up through a language
            // resource. They appear untranslated whatever language the rest of the interface uses.
            this.Add(new WellKnownPort(5, "RJE (Remote Job Entry)"));
            this.Add(new WellKnownPort(7, "ECHO Protocol"));
            this.Add(new WellKnownPort(9, "DISCARD Protocol"));
            this.Add(new WellKnownPort(11, "SYSTAT Protocol"));
            this.Add(new WellKnownPort(13, "DAYTIME Protocol"));
            this.Add(new WellKnownPort(15, "NETSTAT Protocol"));
            this.Add(new WellKnownPort(17, "Quote of the Day Protocol"));
            this.Add(new WellKnownPort(18, "Message Send Protocol"));
            this.Add(new WellKnownPort(19, "CHARGEN (Character Generator) Protocol"));
            // Related ports such as these two are separate entries with separate descriptions.
            // Selecting or looking up one implies nothing about its neighbour.
            this.Add(new WellKnownPort(20, "FTP - Data Port"));
            this.Add(new WellKnownPort(21, "FTP - Control Port"));
            this.Add(new WellKnownPort(22, "SSH (Secure Shell)"));
            this.Add(new WellKnownPort(23, "Telnet Protocol"));
            this.Add(new WellKnownPort(25, "SMTP"));
            this.Add(new WellKnownPort(26, "RSFTP"));
            this.Add(new WellKnownPort(35, "QMS Magicolor 2 Printer"));
            this.Add(new WellKnownPort(37, "TIME Protocol"));
            this.Add(new WellKnownPort(39, "Resource Location Protocol"));
            this.Add(new WellKnownPort(41, "Graphics"));
            this.Add(new WellKnownPort(42, "Host Name Server, WINS"));
            this.Add(new WellKnownPort(43, "WHOIS Protocol"));
            this.Add(new WellKnownPort(49, "TACACS Login Host Protocol"));
            this.Add(new WellKnownPort(53, "DNS"));
            this.Add(new WellKnownPort(56, "Route Access Protocol"));
            this.Add(new WellKnownPort(57, "MTP (Mail Transfer Protocol)"));
            // Ports 67 and 68 carry identical description text, so a description does not identify
            // a single entry. A first-match search on this text, such as List.Find, returns 67.
            this.Add(new WellKnownPort(67, "BOOTP, DHCP"));
            this.Add(new WellKnownPort(68, "BOOTP, DHCP"));
            this.Add(new WellKnownPort(69, "TFTP (Trivial File Transfer Protocol)"));
            this.Add(new WellKnownPort(70, "Gopher Protocol"));
            this.Add(new WellKnownPort(79, "Finger Protocol"));
            this.Add(new WellKnownPort(80, "HTTP"));
            this.Add(new WellKnownPort(81, "HTTP - Alternate, Torpark ORport"));
            this.Add(new WellKnownPort(82, "Torpark Control Port"));
            this.Add(new WellKnownPort(88, "Kerberos"));
            this.Add(new WellKnownPort(101, "HOSTNAME"));
            this.Add(new WellKnownPort(102, "ISO-TSAP Protocol"));
            this.Add(new WellKnownPort(107, "Remote Telnet Service"));
            this.Add(new WellKnownPort(109, "POP (version 2)"));
            this.Add(new WellKnownPort(110, "POP3"));
            this.Add(new WellKnownPort(111, "Sun Protocol"));
            this.Add(new WellKnownPort(113, "ident"));
            this.Add(new WellKnownPort(115, "SFTP"));
            this.Add(new WellKnownPort(117, "UUCP-PATH"));
            this.Add(new WellKnownPort(118, "SQL Services"));
            this.Add(new WellKnownPort(119, "NNTP (Network News Transfer Protocol)"));
            this.Add(new WellKnownPort(123, "NTP (Network Time Protocol)"));
            this.Add(new WellKnownPort(135, "EPMAP / Microsoft RPC Locator Service"));
            // These three consecutive numbers are independent entries; no field groups them, and
            // removing one leaves the others in place.
            this.Add(new WellKnownPort(137, "NetBIOS Name Service"));
            this.Add(new WellKnownPort(138, "NetBIOS Datagram Service"));
            this.Add(new WellKnownPort(139, "NetBIOS Session Service"));
            this.Add(new WellKnownPort(143, "IMAP4"));
            this.Add(new WellKnownPort(152, "BFTP (Background File Transfer Program)"));
            this.Add(new WellKnownPort(153, "SGMP (Simple Gateway Monitoring Protocol)"));
            this.Add(new WellKnownPort(156, "SQL Service"));
            this.Add(new WellKnownPort(158, "DMSP (Distributed Mail Service Protocol)"));
            this.Add(new WellKnownPort(161, "SNMP (Simple Network Management Protocol)"));
            this.Add(new WellKnownPort(162, "SNMPTRAP"));
            this.Add(new WellKnownPort(170, "Print-srv"));
            this.Add(new WellKnownPort(179, "BGP (Border Gateway Protocol)"));
            this.Add(new WellKnownPort(194, "IRC (Internet Relay Chat)"));
            this.Add(new WellKnownPort(201, "AppleTalk Routing Maintenance"));
            this.Add(new WellKnownPort(209, "The Quick Mail Transfer Protocol"));
            this.Add(new WellKnownPort(213, "IPX"));
            this.Add(new WellKnownPort(218, "MPP (Message Posting Protocol)"));
            this.Add(new WellKnownPort(220, "IMAP (version 3)"));
            this.Add(new WellKnownPort(259, "ESRO (Efficient Short Remote Operations)"));
            this.Add(new WellKnownPort(264, "BGMP (Border Gateway Multicast Protocol)"));
            this.Add(new WellKnownPort(308, "Novastor Online Backup"));
            this.Add(new WellKnownPort(311, "Apple Server-Admin-Tool, Workgroup-Manager-Tool"));
            this.Add(new WellKnownPort(318, "TSP (Time Stamp Protocol)"));
            this.Add(new WellKnownPort(323, "IMMP (Internet Message Mapping Protocol)"));
            // Port 366 repeats the exact description used for port 25, a second case where
            // description text is not unique.
            this.Add(new WellKnownPort(366, "SMTP"));
            this.Add(new WellKnownPort(369, "Rpc2portmap"));
            this.Add(new WellKnownPort(371, "ClearCase albd"));
            this.Add(new WellKnownPort(383, "HP OpenView HTTPs Operations Agent"));
            this.Add(new WellKnownPort(384, "A Remote Network Server System"));
            this.Add(new WellKnownPort(387, "AURP (AppleTalk Update-based Routing Protocol)"));
            this.Add(new WellKnownPort(389, "LDAP"));
            this.Add(new WellKnownPort(401, "UPS"));
            this.Add(new WellKnownPort(411, "Direct Connect Hub Port"));
            this.Add(new WellKnownPort(412, "Direct Connect Client-To-Client Port"));
            this.Add(new WellKnownPort(427, "SLP (Service Location Protocol)"));
            // Descriptions vary in form: some are a bare label, some add a bracketed expansion,
            // and some join several names with commas. Code that splits or parses them cannot rely
            // on one pattern.
            this.Add(new WellKnownPort(443, "HTTPS"));
            this.Add(new WellKnownPort(444, "SNPP (Simple Network Paging Protocol)"));
            // This is the longest description in the list. A control that shows descriptions in a
            // fixed-width column must allow for its length or clip it.
            this.Add(new WellKnownPort(445, "Microsoft-DS (Active Directory, Microsoft-DS SMB File Sharing, Windows shares, Sasser worm, Agobot, Zobotworm)"));
            this.Add(new WellKnownPort(464, "Kerberos Change/Set Password"));
            this.Add(new WellKnownPort(465, "Cisco Protocol, SMTP over SSL"));
            this.Add(new WellKnownPort(475, "tcpnethaspsrv (Hasp services, TCP/IP version)"));
            this.Add(new WellKnownPort(497, "dantz Backup Service"));
            this.Add(new WellKnownPort(500, "ISAKMP, IKE-Internet Key Exchange"));
            this.Add(new WellKnownPort(502, "Modbus Protocol"));
            this.Add(new WellKnownPort(512, "exec - Remote Process Execution, comsat"));
            this.Add(new WellKnownPort(513, "Login, Who"));
            this.Add(new WellKnownPort(514, "rsh Protocol, syslog Protocol"));
            this.Add(new WellKnownPort(515, "Line Printer Daemon Protocol"));
            this.Add(new WellKnownPort(517, "Talk"));
            this.Add(new WellKnownPort(518, "NTalk"));
            this.Add(new WellKnownPort(520, "efs, Routing - RIP"));
            this.Add(new WellKnownPort(524, "NCP (NetWare Core Protocol)"));
            this.Add(new WellKnownPort(525, "Timed, Timeserver"));
            this.Add(new WellKnownPort(530, "RPC"));
            this.Add(new WellKnownPort(531, "AOL Instant Messenger, IRC"));
            this.Add(new WellKnownPort(532, "netnews"));
            this.Add(new WellKnownPort(533, "netwall"));
            this.Add(new WellKnownPort(540, "UUCP (Unix-to-Unix Copy Protocol)"));
            this.Add(new WellKnownPort(542, "commerce (Commerce Applications)"));
            this.Add(new WellKnownPort(543, "klogin, Kerberos login"));
            this.Add(new WellKnownPort(544, "kshell, Kerberos Remote Shell"));
            // The client and server sides of this protocol are two entries with distinct numbers,
            // so each needs its own lookup.
            this.Add(new WellKnownPort(546, "DHCPv6 client"));
            this.Add(new WellKnownPort(547, "DHCPv6 server"));
            this.Add(new WellKnownPort(548, "AFP (Apple Filing Protocol)"));
            this.Add(new WellKnownPort(550, "new-rwho, new-who"));
            this.Add(new WellKnownPort(554, "RTSP (Real Time Streaming Protocol)"));
            this.Add(new WellKnownPort(556, "Remotefs, rfs, rfs_server"));
            this.Add(new WellKnownPort(560, "rmonitor, Remote Monitor"));
            this.Add(new WellKnownPort(561, "monitor"));
            this.Add(new WellKnownPort(563, "NNTP protcotol over TLS/SSL (NNTPS)"));
            this.Add(new WellKnownPort(587, "Email message submission (SMTP)"));
            this.Add(new WellKnownPort(591, "FileMaker 6.0 (and later) Web Sharing"));
            this.Add(new WellKnownPort(593, "HTTP RPC Ep Map"));
            this.Add(new WellKnownPort(604, "TUNNEL"));
            this.Add(new WellKnownPort(631, "IPP, Internet Printing Protocol"));
            this.Add(new WellKnownPort(636, "LDAP over SSL (LDAPS)"));
            this.Add(new WellKnownPort(639, "MSDP (Multicast Source Discovery Protocol)"));
            this.Add(new WellKnownPort(646, "LDP (Label Distribution Protocol)"));
            this.Add(new WellKnownPort(647, "DHCP Failover Protocol"));
            this.Add(new WellKnownPort(648, "RRP (Registry Registrar Protocol)"));
            this.Add(new WellKnownPort(652, "DTCP (Dynamic Tunnel Configuration Protocol)"));
            this.Add(new WellKnownPort(654, "AODV (Ad hoc On-Demand Distance Vector)"));
            this.Add(new WellKnownPort(665, "sun-dr, Remote Dynamic Reconfiguration"));
            this.Add(new WellKnownPort(666, "Doom"));
            this.Add(new WellKnownPort(674, "ACAP (Application Configuration Access Protocol)"));
            this.Add(new WellKnownPort(691, "MS Exchange Routing"));
            this.Add(new WellKnownPort(692, "Hyperwave-ISP"));
            this.Add(new WellKnownPort(694, "Linux-HA High Availability Heartbeat Port"));
            this.Add(new WellKnownPort(695, "IEEE-MMS-SSL"));
            this.Add(new WellKnownPort(698, "OLSR (Optimized Link State Routing)"));
            this.Add(new WellKnownPort(699, "Access Network"));
            this.Add(new WellKnownPort(700, "EPP (Extensible Provisioning Protocol)"));
            this.Add(new WellKnownPort(701, "LMP (Link Management Protocol)"));
            this.Add(new WellKnownPort(702, "IRIS over BEEP"));
            this.Add(new WellKnownPort(706, "SILC (Secure Internet Live Conferencing)"));
            this.Add(new WellKnownPort(711, "TDP (Tag Distribution Protocol)"));
            this.Add(new WellKnownPort(712, "TBRPF (Topology Broadcast based on Reverse-Path Forwarding), Promise RAID Controller"));
            this.Add(new WellKnownPort(720, "SMQP (Simple Message Queue Protocol)"));
            // Several services appear under more than one number, as with the separate Kerberos
            // entries here and at 88, 464 and 543. A search by description keyword can therefore
            // return several ports.
            this.Add(new WellKnownPort(749, "kerberos-adm, Kerberos administration"));
            this.Add(new WellKnownPort(750, "Kerberos version IV"));
            this.Add(new WellKnownPort(782, "Conserver serial-console management server"));
            this.Add(new WellKnownPort(829, "CMP (Certificate Management Protocol)"));
            this.Add(new WellKnownPort(860, "iSCSI"));
            this.Add(new WellKnownPort(873, "rsync, File synchronisation protocol"));
            this.Add(new WellKnownPort(901, "Samba Web Administration Tool (SWAT)"));
            this.Add(new WellKnownPort(902, "VMware Server Console"));
            this.Add(new WellKnownPort(904, "VMware Server Alternate"));
            this.Add(new WellKnownPort(911, "NCA"));
            this.Add(new WellKnownPort(981, "SofaWare Technologies Remote HTTPS management"));
            // Ports 989 to 995 hold encrypted-transport variants of services listed earlier at
            // lower numbers. Each is its own entry, with no field linking it to the plain variant.
            this.Add(new WellKnownPort(989, "FTP (data) over TLS/SSL"));
            this.Add(new WellKnownPort(990, "FTP (control) over TLS/SSL"));
            this.Add(new WellKnownPort(991, "NAS (Netnews Admin System)"));
            this.Add(new WellKnownPort(992, "Telnet protocol over TLS/SSL"));
            this.Add(new WellKnownPort(993, "IMAP4 over SSL"));
            this.Add(new WellKnownPort(995, "POP3 over SSL"));
            // From here on the numbers exceed 1023, the upper end of the range conventionally
            // called well-known. Despite the class name, the list is not limited to that range.
            this.Add(new WellKnownPort(1025, "NFS-or-IIS"));
            // Ports 1026 and 1029 share identical description text, the third pair of repeated
            // descriptions in the list.
            this.Add(new WellKnownPort(1026, "Often used by Microsoft DCOM services"));
            this.Add(new WellKnownPort(1029, "Often used by Microsoft DCOM services"));
            this.Add(new WellKnownPort(1080, "SOCKS proxy"));
            this.Add(new WellKnownPort(1109, "Kerberos POP"));
            this.Add(new WellKnownPort(1194, "OpenVPN"));
            this.Add(new WellKnownPort(1270, "Microsoft Operations Manager 2005 agent"));
            this.Add(new WellKnownPort(1433, "Microsoft SQL database system"));
            this.Add(new WellKnownPort(1434, "Microsoft SQL Monitor"));
            this.Add(new WellKnownPort(1494, "Citrix XenApp ICA Client"));
            this.Add(new WellKnownPort(1512, "WINS"));
            this.Add(new WellKnownPort(1723, "Microsoft PPTP VPN"));
            this.Add(new WellKnownPort(1755, "Microsoft Media Services (MMS)"));
            // Ports 1812 and 1813 are adjacent entries that differ only in the described purpose,
            // authentication versus accounting.
            this.Add(new WellKnownPort(1812, "RADIUS authentication protocol"));
            this.Add(new WellKnownPort(1813, "RADIUS accounting protocol"));
            this.Add(new WellKnownPort(1863, "Windows Live Messenger, MSN"));
            this.Add(new WellKnownPort(2053, "knetd, Kerberos de-multiplexor"));
            // Above this point the entries are sparse, so most numbers have no entry and a lookup
            // for an unlisted port finds nothing.
            this.Add(new WellKnownPort(3389, "Microsoft Terminal Server (RDP)"));
            this.Add(new WellKnownPort(4111, "Microsoft Office SharePoint Portal Server - default administration port"));
            this.Add(new WellKnownPort(5000, "UPnP - Windows network device interoperability"));
            this.Add(new WellKnownPort(5190, "ICQ and AOL Instant Messenger"));
            this.Add(new WellKnownPort(5351, "NAT Port Mapping Protocol"));
            this.Add(new WellKnownPort(5900, "VNC remote desktop protocol"));
            this.Add(new WellKnownPort(6969, "BitTorrent tracker port"));
            // Port 8080 is described separately from port 81, even though both describe an
            // alternate HTTP port. Neither entry refers to the other.
            this.Add(new WellKnownPort(8080, "HTTP Alternate"));
            this.Add(new WellKnownPort(8222, "VMware Server Management User Interface (insecure web interface)"));
            // This is the last and highest entry, so in a freshly built list a search for any
            // number above 8333 finds no match.
            this.Add(new WellKnownPort(8333, "VMware Server Management User Interface (secure web interface)"));
        }
        #endregion
    }
}
