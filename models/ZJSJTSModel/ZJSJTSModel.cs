/*
 * Data classes for submitted case data: the abstract FDSBASE carries the fields every record
 * shares, such as case number, investigating department, area code, flag, system, sync status and
 * data source. Each derived class adds the fields of one case record or stage, including
 * registration, filing, evidence, notice, review, decision, execution, closing and the party.
 * FDSBASE cannot be instantiated, so each record is one of its subclasses. Records relate only
 * through string keys such as CASEID and SOURCEKEY, which nothing here enforces.
 */
using System;

namespace ZJSJTSModel
{
    /// <summary>
    /// 提送数据公共字段
    /// </summary>
    public abstract class FDSBASE
    {
        /// <summary>案件/文件编号</summary>
        public string CASEID { get; set; }
        /// <summary>案件查处部门key</summary>
        public string CASEDEPTKEY { get; set; }
        /// <summary>案件查处部门名称</summary>
        public string CASEDEPTNAME { get; set; }
        /// <summary>行政区划代码</summary>
        public string AREACODE { get; set; }
        /// <summary>有效标识</summary>
        public string FLAG { get; set; }
        /// <summary>所属系统</summary>
        public string BELONGTOSYSTEM { get; set; }
        /// <summary>同步状态</summary>
        public string SYNC_STATUS { get; set; }
        /// <summary>数据来源</summary>
        public string CF_SJLY { get; set; }
        /// <summary>数据来源代码</summary>
        public string CF_SJLYDM { get; set; }
    }

    /// <summary>
    /// 案件登记信息
    /// </summary>
    public class FDSCASE : FDSBASE
    {
        /// <summary>
        /// DATAVERVISON is int here and in most subclasses but string in FDSNODERESULT, so code
        /// reading it across record types must convert.
        /// </summary>
        public int DATAVERVISON { get; set; }
        public string CASE_TYPE { get; set; }
        public string TYPE { get; set; }
        /// <summary>公开方式</summary>
        public string PUBLICSTYLE { get; set; }
        public string NOPUBLICINFO { get; set; }
        /// <summary>案件来源</summary>
        public string CASEHAPPENSOURCE { get; set; }
        public string CASENAME { get; set; }
        public string CASECONTENT { get; set; }
        /// <summary>
        /// CASEMONEY is double while the NYZF models keep money as decimal; converting between them
        /// rounds to about 15 to 17 significant digits.
        /// </summary>
        public double CASEMONEY { get; set; }
        /// <summary>案发地点</summary>
        public string CASEOCCURADDR { get; set; }
        /// <summary>
        /// CASEOCCURTIME is a string but CASEREGTIME a DateTime, so only the latter defaults to
        /// DateTime.MinValue when unset.
        /// </summary>
        public string CASEOCCURTIME { get; set; }
        /// <summary>
        /// Handler names and identifiers are two separate strings; nothing here keeps their entries
        /// in step or defines a separator.
        /// </summary>
        public string HANDLEPEOPLENAMES { get; set; }
        public string HANDLEPEOPLEUNIDS { get; set; }
        public DateTime CASEREGTIME { get; set; }
        /// <summary>职权编码</summary>
        public string POWERID { get; set; }
        public string code { get; set; }
        public string IS_SEND { get; set; }
        public string IS_LIANBAN { get; set; }
    }

    /// <summary>
    /// 立案节点
    /// </summary>
    public class FDSNODECASE : FDSBASE
    {
        public int DATAVERVISON { get; set; }
        public string CASENAME { get; set; }
        public string NODENAME { get; set; }
        /// <summary>文书编号</summary>
        public string WRITNUMBER { get; set; }
        public string HANDLEOPINION { get; set; }
        public string HANDLEPERSONS { get; set; }
        public string HANDLEPERSONIDS { get; set; }
        /// <summary>立案时间</summary>
        public DateTime CACETIME { get; set; }
        /// <summary>
        /// CACETIME and OPRATIONTIME are non-nullable DateTime, so this record never carries null
        /// times, only DateTime.MinValue when unset.
        /// </summary>
        public DateTime OPRATIONTIME { get; set; }
    }

    /// <summary>
    /// 结案节点
    /// </summary>
    public class FDSNODEYSCASE : FDSBASE
    {
        /// <summary>
        /// Unlike most stages, this closing record has no CASENAME or SOURCEKEY; its case key field
        /// is CASEID from FDSBASE.
        /// </summary>
        public int DATAVERVISON { get; set; }
        public string TYPE { get; set; }
        public string NODENAME { get; set; }
        public DateTime OPRATIONTIME { get; set; }
        public DateTime ENDTIME { get; set; }
    }

    /// <summary>
    /// 处罚决定节点
    /// </summary>
    public class FDSNODEPUNISHDECIDE : FDSBASE
    {
        /// <summary>
        /// SOURCEKEY appears here and in the later classes but not in FDSCASE, FDSNODECASE or
        /// FDSNODEYSCASE.
        /// </summary>
        public string SOURCEKEY { get; set; }
        public int DATAVERVISON { get; set; }
        /// <summary>行政处罚文书名称</summary>
        public string XZCFWS_NAME { get; set; }
        public string NODENAME { get; set; }
        public string WRITNUMBER { get; set; }
        public DateTime OPRATIONTIME { get; set; }
        public DateTime PUNISHDECIDETIME { get; set; }
        /// <summary>
        /// PUNISHVALIDDATE and PUBLICDEADLINE are strings while PUNISHDECIDETIME is a DateTime, so
        /// only the latter is typed as a date.
        /// </summary>
        public string PUNISHVALIDDATE { get; set; }
        public string PUBLICDEADLINE { get; set; }
        public string EXTEND_1 { get; set; }
        public string EXTEND_2 { get; set; }
        public string PARTYNAME { get; set; }
        /// <summary>法律依据</summary>
        public string LAWBASIS { get; set; }
        /// <summary>处罚内容</summary>
        public string PUNISHCONTENT { get; set; }
        /// <summary>裁量标准</summary>
        public string DISCRETIONID { get; set; }
        public string DISCRETIONSN { get; set; }
        /// <summary>
        /// PUNISHMONEY and ILLEGALITYMONEY are double, so a value such as 0.1 is stored
        /// approximately and equality tests need rounding.
        /// </summary>
        public double PUNISHMONEY { get; set; }
        public double ILLEGALITYMONEY { get; set; }
    }

    /// <summary>
    /// 调查取证节点
    /// </summary>
    public class FDSNODETAKEEVIDENCE : FDSBASE
    {
        public string SOURCEKEY { get; set; }
        public int DATAVERVISON { get; set; }
        public string CASENAME { get; set; }
        public string FACT { get; set; }
        public string NODENAME { get; set; }
        public string PARTYNAMES { get; set; }
        public DateTime OPRATIONTIME { get; set; }
    }

    /// <summary>
    /// 执行节点
    /// </summary>
    public class FDSNODERESULT : FDSBASE
    {
        public string SOURCEKEY { get; set; }
        /// <summary>
        /// String here, unlike the int DATAVERVISON of every other class in this namespace.
        /// </summary>
        public string DATAVERVISON { get; set; }
        public string NODENAME { get; set; }
        public string EXECUTERESULT { get; set; }
        public DateTime OPRATIONTIME { get; set; }
        public DateTime EXECUTETIME { get; set; }
    }

    /// <summary>
    /// 当事人
    /// </summary>
    public class FDSPARTY : FDSBASE
    {
        public string SOURCEKEY { get; set; }
        public int DATAVERVISON { get; set; }
        /// <summary>
        /// All party fields are strings, so any numeric-looking value keeps leading zeros and no
        /// format is checked.
        /// </summary>
        public string USERSEX { get; set; }
        public string USERNAME { get; set; }
        public string USERTYPE { get; set; }
        public string USERCARDTYPE { get; set; }
        public string USERCODE { get; set; }
        public string DUTYPEOPLEPERSON { get; set; }
        public string FDIDNUMBER { get; set; }
        public string USERPHONE { get; set; }
        public string USERADDRESS { get; set; }
        public string PUBLICSTYLE { get; set; }
    }

    /// <summary>
    /// 处罚告知节点
    /// </summary>
    public class FDSNODEPUNISHIMPART : FDSBASE
    {
        public string SOURCEKEY { get; set; }
        public int DATAVERVISON { get; set; }
        /// <summary>告知时间</summary>
        public DateTime APPRIZETIME { get; set; }
        /// <summary>
        /// APPRIZETIME and OPRATIONTIME are independent DateTime values; nothing here orders them
        /// or requires them to differ.
        /// </summary>
        public DateTime OPRATIONTIME { get; set; }
        public string PARTYNAME { get; set; }
    }

    /// <summary>
    /// 审核节点
    /// </summary>
    public class FDSNODECASERATIFYINFO : FDSBASE
    {
        public string SOURCEKEY { get; set; }
        public int DATAVERVISON { get; set; }
        public string NODENAME { get; set; }
        public string CASENAME { get; set; }
        public string RATIFYPERSON { get; set; }
        public DateTime RATIFYTIME { get; set; }
        public DateTime OPRATIONTIME { get; set; }
        public string PARTYNAMES { get; set; }
        public string RATIFYOPINION { get; set; }
    }
}
