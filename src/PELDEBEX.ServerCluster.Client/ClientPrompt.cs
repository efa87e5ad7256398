/*
 * Holds two serializable integer settings whose constructor sets the first to 0 and the second to
 * 4.
 */
using System;



namespace PELDEBEX.ServerCluster.Client
{
    [Serializable]
    public class ClientPrompt
    {
        public Int32 ListItemsConfirmDelete;
        public Int32 LogItemsConfirmDelete;

        public ClientPrompt()
        {
            ListItemsConfirmDelete = 0;
            LogItemsConfirmDelete = 4;
        }
    }
}
