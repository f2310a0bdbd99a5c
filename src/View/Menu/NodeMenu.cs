/*
 * Holds one fixed, ordered list of menu entries for the policy screens. Each entry pairs a group
 * kind (MAIN_MENU or SUB_MENU), a display name and the view type to show. The list is built once,
 * in the private constructor, when Instance is first read; every later caller gets the same
 * NodeMenu and the same List. Callers see the entries only through INodeMenuItem.
 */
using System;
using System.Collections.Generic;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;

namespace IXVEVO.SCCM.PolicyManagement.View.Menu
{
    public class NodeMenu
    {
        /// <summary>
        /// An entry whose three values are set in its constructor and exposed only through getters.
        /// </summary>
        private class NodeMenuItem : INodeMenuItem
        {

            private NodeMenuGoupType _NodeMenuGroup;
            private string           _NodeName;
            private Type             _ContentViewType;

            public NodeMenuGoupType NodeMenuGroup
            {
                get { return _NodeMenuGroup; }
            }
            public string NodeName
            {
                get { return _NodeName; }
            }
            public Type ContentViewType
            {
                get { return _ContentViewType; }
            }

            public NodeMenuItem(NodeMenuGoupType menuType, string name, Type contentType)
            {
                _NodeMenuGroup   = menuType;
                _NodeName        = name;
                _ContentViewType = contentType;
            }

        }

        private static NodeMenu _Instance;
        private List<INodeMenuItem> _Items;

        /// <summary>
        /// Builds the NodeMenu on the first read and keeps it in the static field for every later
        /// read.
        /// </summary>
        public static NodeMenu Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new NodeMenu();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so a change made by one caller is seen by every other
        /// user of Instance.
        /// </summary>
        public List<INodeMenuItem> Items
        {
            get { return _Items; }
        }

        /// <summary>
        /// Adds 17 entries. Five are MAIN_MENU: Printer Security Policy Settings, PJL Access
        /// Commands, File System Access Protocols, AppleTalk and Summary. The other twelve are
        /// SUB_MENU, and in list order each SUB_MENU entry comes after the MAIN_MENU entry above
        /// it.
        /// </summary>
        private NodeMenu()
        {
            _Items = new List<INodeMenuItem>();
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.MAIN_MENU, "Printer Security Policy Settings",      typeof(PrinterSecurityManager)));
            // From here to Summary, the view types carry the same class names, in the same order,
            // as the pages PolicyWindow.CreatePage returns. PrinterSecurityManager, above, is the
            // one type CreatePage never creates.
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "Admin(EWS) Password",                   typeof(AdminPassword)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "SNMP v1/v2",                            typeof(SNMPv1v2)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "SNMP v3",                               typeof(SNMPv3)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "File System Password",                  typeof(FileSystemPassword)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "PJL Password",                          typeof(PJLPassword)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.MAIN_MENU, "PJL Access Commands",                   typeof(PJLAccessCommands)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.MAIN_MENU, "File System Access Protocols",          typeof(FileSystemAccessProtocols)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "Standard TCP/IP Printing",              typeof(StandardTCPIPPrinting)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "File Transfer Protocol (FTP)",          typeof(FileTransferProtocol)));
            // AppleTalk and Novell are written fully qualified, which binds them to the types in
            // the PolicyConfig namespace.
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.MAIN_MENU, "AppleTalk",                             typeof(IXVEVO.SCCM.PolicyManagement.PolicyConfig.AppleTalk)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "Novell(IPX/SPX)",                       typeof(IXVEVO.SCCM.PolicyManagement.PolicyConfig.Novell)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "Require HTTPS Redirect",                typeof(RequireHTTPSRedirect)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "Telnet",                                typeof(Telnet)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "Remote Firmware Upgrade",              typeof(RemoteFirmwareUpgrade)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.SUB_MENU,  "FTP Firmware Update",                   typeof(FTPFirmwareUpdate)));
            _Items.Add(new NodeMenuItem(NodeMenuGoupType.MAIN_MENU, "Summary",                               typeof(Summary)));
        }
    }
}
