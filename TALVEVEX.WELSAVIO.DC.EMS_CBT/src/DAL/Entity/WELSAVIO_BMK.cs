using System;
using System.Text;
using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.DAL.Util;


namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity
{
    /// <summary>
    /// 考生报名表实体类。
    /// 提供了支持属性绑定的功能。
    /// </summary>
    public class WELSAVIO_BMK
    {
        ///<summary>
        /// ZKZH
        ///</summary>
        private string zKZH;

        ///<summary>
        /// BMH
        ///</summary>
        private string bMH;

        ///<summary>
        /// XM
        ///</summary>
        private string xM;

        ///<summary>
        /// XB
        ///</summary>
        private string xB;

        ///<summary>
        /// CSRQ
        ///</summary>
        private string cSRQ;

        ///<summary>
        /// MZ
        ///</summary>
        private string mZ;

        ///<summary>
        /// SFZH
        ///</summary>
        private string sFZH;

        ///<summary>
        /// ZY
        ///</summary>
        private string zY;

        ///<summary>
        /// WHCD
        ///</summary>
        private string wHCD;

        ///<summary>
        /// YZKZH
        ///</summary>
        private string yZKZH;

        ///<summary>
        /// BLCJZL
        ///</summary>
        private string bLCJZL;

        ///<summary>
        /// KSPXZL
        ///</summary>
        private string kSPXZL;

        ///<summary>
        /// LXDZ
        ///</summary>
        private string lXDZ;

        ///<summary>
        /// LXDH
        ///</summary>
        private string lXDH;

        ///<summary>
        /// DGCL
        ///</summary>
        private string dGCL;

        ///<summary>
        /// DGCP
        ///</summary>
        private string dGCP;

        ///<summary>
        /// HAVEXP
        ///</summary>
        private string hAVEXP;

        ///<summary>
        /// SJKCH
        ///</summary>
        private string sJKCH;

        ///<summary>
        /// SJPC
        ///</summary>
        private string sJPC;

        ///<summary>
        /// ZDYXX
        ///</summary>
        private string zDYXX;

        ///<summary>
        /// ZWH
        ///</summary>
        private string zWH;

        ///<summary>
        /// TESTING
        ///</summary>
        private string tESTING;

        /// <summary>
        ///构造方法。
        /// </summary>
        public WELSAVIO_BMK()
        {
        }

        /// <summary>
        ///构造方法，初始化自己。
        /// </summary>
        /// <param name="zkzh">ZKZH</param>
        /// <param name="bmh">BMH</param>
        /// <param name="xm">XM</param>
        /// <param name="xb">XB</param>
        /// <param name="csrq">CSRQ</param>
        /// <param name="mz">MZ</param>
        /// <param name="sfzh">SFZH</param>
        /// <param name="zy">ZY</param>
        /// <param name="whcd">WHCD</param>
        /// <param name="yzkzh">YZKZH</param>
        /// <param name="blcjzl">BLCJZL</param>
        /// <param name="kspxzl">KSPXZL</param>
        /// <param name="lxdz">LXDZ</param>
        /// <param name="lxdh">LXDH</param>
        /// <param name="dgcl">DGCL</param>
        /// <param name="dgcp">DGCP</param>
        /// <param name="havexp">HAVEXP</param>
        /// <param name="sjkch">SJKCH</param>
        /// <param name="sjpc">SJPC</param>
        /// <param name="zdyxx">ZDYXX</param>
        /// <param name="zwh">ZWH</param>
        /// <param name="testing">TESTING</param>
        public WELSAVIO_BMK(string zkzh,string bmh,string xm,string xb,string csrq,string mz,string sfzh,string zy,string whcd,string yzkzh,string blcjzl,string kspxzl,string lxdz,string lxdh,string dgcl,string dgcp,string havexp,string sjkch,string sjpc,string zdyxx,string zwh,string testing)
        {
            this.ZKZH=zkzh;
            this.BMH=bmh;
            this.XM=xm;
            this.XB=xb;
            this.CSRQ=csrq;
            this.MZ=mz;
            this.SFZH=sfzh;
            this.ZY=zy;
            this.WHCD=whcd;
            this.YZKZH=yzkzh;
            this.BLCJZL=blcjzl;
            this.KSPXZL=kspxzl;
            this.LXDZ=lxdz;
            this.LXDH=lxdh;
            this.DGCL=dgcl;
            this.DGCP=dgcp;
            this.HAVEXP=havexp;
            this.SJKCH=sjkch;
            this.SJPC=sjpc;
            this.ZDYXX=zdyxx;
            this.ZWH=zwh;
            this.TESTING=testing;
               
        }

        /// <summary>
        /// 从<see cref="IDataReader"/>读取构造<see cref="WELSAVIO_BMK"/>实例至当前记录，应确保当前记录包含需要的所有字段。
        /// <para>注意：该方法不调用<see cref="IDataReader.Read"/>方法，须确保参数<paramref name="reader"/>在调用该方法前已经处于可用状态。</para>
        /// </summary>
        /// <param name="reader">源<see cref="IDataReader"/>实例</param>
        /// <returns>从<paramref name="reader"/>中的当前记录创建的<see cref="WELSAVIO_BMK"/>实例</returns>
        /// <exception cref="System.Data.SqlClient.SqlException">访问数据库（数据访问错误、关闭连接等）失败。</exception>
        /// <exception cref="IndexOutOfRangeException">数据源中不存在指定名称的列（Oracle.ManagedDataAccess.Client.OracleDataReader）。</exception>
        public static WELSAVIO_BMK ReadFromDataReader(IDataReader reader)
        {
            return new WELSAVIO_BMK(
                zkzh: SQLValue.GetString(reader["ZKZH"]),
                bmh: SQLValue.GetString(reader["BMH"]),
                xm: SQLValue.GetString(reader["XM"]),
                xb: SQLValue.GetString(reader["XB"]),
                csrq: SQLValue.GetString(reader["CSRQ"]),
                mz: SQLValue.GetString(reader["MZ"]),
                sfzh: SQLValue.GetString(reader["SFZH"]),
                zy: SQLValue.GetString(reader["ZY"]),
                whcd: SQLValue.GetString(reader["WHCD"]),
                yzkzh: SQLValue.GetString(reader["YZKZH"]),
                blcjzl: SQLValue.GetString(reader["BLCJZL"]),
                kspxzl: SQLValue.GetString(reader["KSPXZL"]),
                lxdz: SQLValue.GetString(reader["LXDZ"]),
                lxdh: SQLValue.GetString(reader["LXDH"]),
                dgcl: SQLValue.GetString(reader["DGCL"]),
                dgcp: SQLValue.GetString(reader["DGCP"]),
                havexp: SQLValue.GetString(reader["HAVEXP"]),
                sjkch: SQLValue.GetString(reader["SJKCH"]),
                sjpc: SQLValue.GetString(reader["SJPC"]),
                zdyxx: SQLValue.GetString(reader["ZDYXX"]),
                zwh: SQLValue.GetString(reader["ZWH"]),
                testing: SQLValue.GetString(reader["TESTING"])
                );
        }
        public static WELSAVIO_BMK MakeFromDataReader(IDataReader reader)
        {
            return (reader.Read() ? ReadFromDataReader(reader) : null);
        }
        public static List<WELSAVIO_BMK> MakeAllFromDataReader(IDataReader reader)
        {
            var entities = new List<WELSAVIO_BMK>();
            while (reader.Read())
                entities.Add(WELSAVIO_BMK.ReadFromDataReader(reader));
            return entities;
        }


        /// <summary>
        /// ZKZH
        /// </summary>
        public virtual string ZKZH
        {
            get { return zKZH; }
            set { zKZH = value; }
        }

        /// <summary>
        /// BMH
        /// </summary>
        public virtual string BMH
        {
            get { return bMH; }
            set { bMH = value; }
        }

        /// <summary>
        /// XM
        /// </summary>
        public virtual string XM
        {
            get { return xM; }
            set { xM = value; }
        }

        /// <summary>
        /// XB
        /// </summary>
        public virtual string XB
        {
            get { return xB; }
            set { xB = value; }
        }

        /// <summary>
        /// CSRQ
        /// </summary>
        public virtual string CSRQ
        {
            get { return cSRQ; }
            set { cSRQ = value; }
        }

        /// <summary>
        /// MZ
        /// </summary>
        public virtual string MZ
        {
            get { return mZ; }
            set { mZ = value; }
        }

        /// <summary>
        /// SFZH
        /// </summary>
        public virtual string SFZH
        {
            get { return sFZH; }
            set { sFZH = value; }
        }

        /// <summary>
        /// ZY
        /// </summary>
        public virtual string ZY
        {
            get { return zY; }
            set { zY = value; }
        }

        /// <summary>
        /// WHCD
        /// </summary>
        public virtual string WHCD
        {
            get { return wHCD; }
            set { wHCD = value; }
        }

        /// <summary>
        /// YZKZH
        /// </summary>
        public virtual string YZKZH
        {
            get { return yZKZH; }
            set { yZKZH = value; }
        }

        /// <summary>
        /// BLCJZL
        /// </summary>
        public virtual string BLCJZL
        {
            get { return bLCJZL; }
            set { bLCJZL = value; }
        }

        /// <summary>
        /// KSPXZL
        /// </summary>
        public virtual string KSPXZL
        {
            get { return kSPXZL; }
            set { kSPXZL = value; }
        }

        /// <summary>
        /// LXDZ
        /// </summary>
        public virtual string LXDZ
        {
            get { return lXDZ; }
            set { lXDZ = value; }
        }

        /// <summary>
        /// LXDH
        /// </summary>
        public virtual string LXDH
        {
            get { return lXDH; }
            set { lXDH = value; }
        }

        /// <summary>
        /// DGCL
        /// </summary>
        public virtual string DGCL
        {
            get { return dGCL; }
            set { dGCL = value; }
        }

        /// <summary>
        /// DGCP
        /// </summary>
        public virtual string DGCP
        {
            get { return dGCP; }
            set { dGCP = value; }
        }

        /// <summary>
        /// HAVEXP
        /// </summary>
        public virtual string HAVEXP
        {
            get { return hAVEXP; }
            set { hAVEXP = value; }
        }

        /// <summary>
        /// SJKCH
        /// </summary>
        public virtual string SJKCH
        {
            get { return sJKCH; }
            set { sJKCH = value; }
        }

        /// <summary>
        /// SJPC
        /// </summary>
        public virtual string SJPC
        {
            get { return sJPC; }
            set { sJPC = value; }
        }

        /// <summary>
        /// ZDYXX
        /// </summary>
        public virtual string ZDYXX
        {
            get { return zDYXX; }
            set { zDYXX = value; }
        }

        /// <summary>
        /// ZWH
        /// </summary>
        public virtual string ZWH
        {
            get { return zWH; }
            set { zWH = value; }
        }

        /// <summary>
        /// TESTING
        /// </summary>
        public virtual string TESTING
        {
            get { return tESTING; }
            set { tESTING = value; }
        }
    }
}
