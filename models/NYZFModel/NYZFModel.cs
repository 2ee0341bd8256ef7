/*
 * Data classes for enforcement cases: general- and summary-procedure case details, the enforcing
 * unit, the party, enforcement documents, violation situations and legal bases. They carry only
 * properties and no methods. Records refer to each other through string keys, such as ZFWS.DocID
 * holding its case ID and WFQK.FGYJ a legal-basis number, and nothing here checks those links.
 * Money is decimal, while case dates such as LASJ and CFRQ are strings beside a DateTime
 * CreatedDate.
 */
using System;

namespace NYZFModel
{
    /// <summary>
    /// 一般程序基本信息
    /// </summary>
    public class YBCXJBXX
    {
        /// <summary>
        /// Local key kept apart from the cloud key in CD_ID; both are strings with no format
        /// enforced here.
        /// </summary>
        public string ID { get; set; }
        /// <summary>云端主键</summary>
        public string CD_ID { get; set; }
        /// <summary>案由</summary>
        public string AY { get; set; }
        /// <summary>案件名称</summary>
        public string AJMC { get; set; }
        /// <summary>案件来源</summary>
        public string AJLY { get; set; }
        /// <summary>是否公开</summary>
        public string SFGK { get; set; }
        /// <summary>执法类别</summary>
        public string ZFLB { get; set; }
        /// <summary>违法情况</summary>
        public string WFQK { get; set; }
        /// <summary>违法行为</summary>
        public string WFXW { get; set; }
        /// <summary>违法行为编号</summary>
        public string WFXWCode { get; set; }
        /// <summary>执法人员</summary>
        public string ZFRY { get; set; }
        /// <summary>
        /// ZFRYZH1 and ZFRYZH2 sit beside ZFRY as two fixed slots; this class neither links them to
        /// ZFRY nor requires either to be set.
        /// </summary>
        public string ZFRYZH1 { get; set; }
        public string ZFRYZH2 { get; set; }
        /// <summary>行政区划简称</summary>
        public string XZQHJC { get; set; }
        /// <summary>处罚机关简称</summary>
        public string CFJGJC { get; set; }
        /// <summary>年份</summary>
        public string NF { get; set; }
        /// <summary>序号</summary>
        public string XH { get; set; }
        /// <summary>立案时间</summary>
        public string LASJ { get; set; }
        /// <summary>罚没款金额</summary>
        public decimal FMKJE { get; set; }
        /// <summary>货值金额</summary>
        public decimal HBJE { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads DateTime.MinValue; LASJ above is a string, so its
        /// date format is not checked.
        /// </summary>
        public DateTime CreatedDate { get; set; }
    }

    /// <summary>
    /// 简易程序基本信息
    /// </summary>
    public class JYCXJBXX
    {
        /// <summary>
        /// Shares many property names and types with YBCXJBXX but has no AY, AJMC, WFQK or
        /// WFXWCode, and records the penalty date and amount in CFRQ and CFJE instead of LASJ and
        /// FMKJE.
        /// </summary>
        public string ID { get; set; }
        /// <summary>云端主键</summary>
        public string CD_ID { get; set; }
        public string AJLY { get; set; }
        public string SFGK { get; set; }
        public string ZFLB { get; set; }
        public string WFXW { get; set; }
        /// <summary>违法事实（文书内容）</summary>
        public string WFSS { get; set; }
        /// <summary>违反法规</summary>
        public string WFFG { get; set; }
        /// <summary>处罚依据内容（文书内容）</summary>
        public string CFYJNR { get; set; }
        public string ZFRY { get; set; }
        public string ZFRYZH1 { get; set; }
        public string ZFRYZH2 { get; set; }
        public string XZQHJC { get; set; }
        public string CFJGJC { get; set; }
        /// <summary>
        /// NF and XH are strings, so a year or serial number keeps leading zeros and is not
        /// range-checked.
        /// </summary>
        public string NF { get; set; }
        public string XH { get; set; }
        /// <summary>处罚日期</summary>
        public string CFRQ { get; set; }
        /// <summary>处罚金额</summary>
        public decimal CFJE { get; set; }
        /// <summary>
        /// Decimal keeps amounts exact in base ten, e.g. 0.1 + 0.2 equals 0.3, which double would
        /// not give.
        /// </summary>
        public decimal HBJE { get; set; }
        public DateTime CreatedDate { get; set; }
    }

    /// <summary>
    /// 单位信息
    /// </summary>
    public class BDWXX
    {
        public string ID { get; set; }
        /// <summary>组织编码</summary>
        public string ZZBM { get; set; }
        /// <summary>组织名称</summary>
        public string ZZMC { get; set; }
        /// <summary>行政区划代码</summary>
        public string Code { get; set; }
        /// <summary>单位全称</summary>
        public string DWQC { get; set; }
        /// <summary>统一社会信用代码</summary>
        public string TYSHXYDM { get; set; }
    }

    /// <summary>
    /// 对象信息（当事人）
    /// </summary>
    public class CheckObject
    {
        public string ID { get; set; }
        /// <summary>企业（门店）名称</summary>
        public string QYMDMC { get; set; }
        /// <summary>对象类别</summary>
        public string DXLB { get; set; }
        public string XB { get; set; }
        public string SFZ { get; set; }
        /// <summary>营业执照号</summary>
        public string YYZZH { get; set; }
        /// <summary>法人负责人</summary>
        public string FRFZR { get; set; }
        /// <summary>经营者</summary>
        public string JYZ { get; set; }
        public string DH { get; set; }
        /// <summary>
        /// IsTZSB below is int? rather than bool, so null stays distinct from 0 and no value
        /// outside 0 and 1 is rejected.
        /// </summary>
        public string DZ { get; set; }
        /// <summary>是否特种设备</summary>
        public int? IsTZSB { get; set; }
    }

    /// <summary>
    /// 执法文书
    /// </summary>
    public class ZFWS
    {
        /// <summary>
        /// WSNR holds base64 text, so it must be decoded, e.g. with Convert.FromBase64String,
        /// before its XML can be parsed.
        /// </summary>
        public string ID { get; set; }
        /// <summary>所属案件ID</summary>
        public string DocID { get; set; }
        /// <summary>文书名称</summary>
        public string WSMC { get; set; }
        /// <summary>文书内容（base64 XML）</summary>
        public string WSNR { get; set; }
        public DateTime CreatedDate { get; set; }
    }

    /// <summary>
    /// 违法情况
    /// </summary>
    public class WFQK
    {
        public string ID { get; set; }
        public string NO { get; set; }
        /// <summary>法规依据编号</summary>
        public string FGYJ { get; set; }
    }

    /// <summary>
    /// 法规依据
    /// </summary>
    public class FGYJ
    {
        /// <summary>
        /// Pairs a violated regulation with its penalty basis under one NO, using the same ID and
        /// NO string pair as WFQK.
        /// </summary>
        public string ID { get; set; }
        public string NO { get; set; }
        /// <summary>违反法规</summary>
        public string WFFG { get; set; }
        /// <summary>处罚依据</summary>
        public string CFYJ { get; set; }
    }
}
