/*
 * Supplies WordPress note type sync headers to the generic header base. It loads them through the
 * JalneLix WordPress note type service, either by id list or by changes since the last sync.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteTypeHeaderService :
    WordPressEntityHeaderService<WordPressNoteTypeSyncHeader>,
    IWordPressNoteTypeHeaderService
    {
        private readonly IJalneLixWordPressNoteTypeService _jalnelixWordPressNoteTypeService;

        public WordPressNoteTypeHeaderService(IJalneLixWordPressNoteTypeService jalneLixWordPressNoteTypeService)
        {
            _jalnelixWordPressNoteTypeService = jalneLixWordPressNoteTypeService;
        }

        public override IDictionary<Int64, WordPressNoteTypeSyncHeader> LoadAllHeaders(IList<Int64> idList)
            => _jalnelixWordPressNoteTypeService.LoadAllHeader(idList);

        /// <summary>
        /// Headers are told apart by Name alone, so two note types with the same name yield the
        /// same distinction list.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressNoteTypeSyncHeader entityHeader) => new List<string>
        {
            entityHeader.Name
        };
        public override IDictionary<long, WordPressNoteTypeSyncHeader> LoadAllHeaders(DateTime lastSync)
            => _jalnelixWordPressNoteTypeService.LoadAllHeader(lastSync);
    }
}
