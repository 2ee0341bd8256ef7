/*
 * Plain data classes with no behaviour: BaseModel holds the code, message and two data strings of
 * an interface reply, and JG_JGXW_PUNISH_ACTION holds one administrative-penalty record with its
 * batch, time and operation fields.
 */
using System;

namespace HLWJGModel.ViewModel
{
    /// <summary>
    /// 接口返回结果
    /// </summary>
    public class BaseModel
    {
        /// <summary>返回代码</summary>
        public string code { get; set; }
        /// <summary>返回信息</summary>
        public string msg { get; set; }
        /// <summary>网关返回的数据（JSON字符串）</summary>
        public string datas { get; set; }
        /// <summary>返回数据</summary>
        public string data { get; set; }
    }
}

namespace QGHLWJGModel
{
    /// <summary>
    /// 监管行为-行政处罚
    /// </summary>
    public class JG_JGXW_PUNISH_ACTION
    {
        /// <summary>主键</summary>
        public string CD_ID { get; set; }
        /// <summary>批次</summary>
        public string CD_BATCH { get; set; }
        /// <summary>操作时间</summary>
        public string CD_TIME { get; set; }
        /// <summary>操作类型（I新增、U修改、删除）</summary>
        public string CD_OPERATION { get; set; }
        /// <summary>记录唯一标识</summary>
        public string RECORD_UNIQUE_IDENTITY { get; set; }
        /// <summary>
        /// Unlike the string fields above, these are non-nullable DateTime, so an instance whose
        /// times were never set reads DateTime.MinValue, not null.
        /// </summary>
        public DateTime DATA_CREATE_TIME { get; set; }
        public DateTime DATA_UP_TIME { get; set; }
        public string DATA_UP_STATUS { get; set; }
        public string DATA_UP_UUID { get; set; }
    }
}
