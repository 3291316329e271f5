/*
 * Pairs a standard's id, code and name with its explanation, tags and two result items, Result and
 * Latest.
 */
using System.Collections.Generic;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 标量查询结果
    /// </summary>
    public class StandardQueryResultDTO
    {
        public long? Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        public string Explain { get; set; }
        /// <summary>
        /// JSON格式的标签
        /// </summary>
        public IList<string> Tags { get; set; }
        /// <summary>
        /// Api查询结果
        /// </summary>
        public StandardQueryResultItemDTO Result;

        /// <summary>
        /// Result is a public field, while Latest is a property of the same type.
        /// </summary>
        public StandardQueryResultItemDTO Latest { get; set; }
    }
}
