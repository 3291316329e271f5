/*
 * Holds the items to look up and an optional check time. The list constructor stores the caller's
 * list reference itself, so later changes to that list show here.
 */
using System;
using System.Collections.Generic;

namespace Lorrazo.StandardPecker.Common
{
    /// <summary>
    /// 查询标准条件信息
    /// </summary>
    public class StandardQueryCondition
    {
        public StandardQueryCondition()
        {

        }
        public StandardQueryCondition(IList<StandardQueryItem> Items)
        {
            this.Items = Items;
        }

        /// <summary>
        /// 检索时间
        /// </summary>
        public DateTime? CheckTime { get; set; }
        /// <summary>
        /// Standard查询条件集合
        /// </summary>
        public IList<StandardQueryItem> Items { get; set; }
    }
}
