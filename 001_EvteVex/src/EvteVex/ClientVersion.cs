/*
 * Represents a client version as three integers but compares versions on ver1 and ver2 only.
 * Equality, hashing, ordering, subtraction and IsZero all ignore def, which shows up only in
 * VersionName and in the constructor and setter. VersionPair groups a from-version, a to-version
 * and a package size.
 */
namespace EvteVex
{
    //客户端版本
    public class ClientVersion
    {
        public int def; //预留版本位
        public int ver1; //第一个版本号
        public int ver2; //第二个版本号

        /// <summary>
        /// 版本号标识,唯一确定一个客户端版本
        /// </summary>
        public int IndentifyVersion
        {
            get
            {
                // Packs the two compared parts into one number, e.g. ver1 2 and ver2 15 give 2015;
                // it stays distinct only while ver2 is below 1000, since 1.1000 and 2.0 both give
                // 2000.
                return ver1 * 1000 + ver2;
            }
        }

        public ClientVersion()
        {
            Clear();
        }

        public ClientVersion(int def, int ver1, int ver2)
        {
            Set(def, ver1, ver2);
        }

        /// <summary>
        /// 清空版本号
        /// </summary>
        public void Clear()
        {
            def = ver1 = ver2 = 0;
        }

        /// <summary>
        /// 版本号是否为0
        /// </summary>
        /// <returns></returns>
        public bool IsZero()
        {
            // A version such as 5.0.0 counts as zero because def is not checked.
            return ver1 == 0 && ver2 == 0;
        }

        /// <summary>
        /// 设置版本号内容
        /// </summary>
        /// <param name="def"></param>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        public void Set(int def, int ver1, int ver2)
        {
            this.def = def;
            this.ver1 = ver1;
            this.ver2 = ver2;
        }

        /// <summary>
        /// 版本号名字
        /// </summary>
        public string VersionName
        {
            get
            {
                // Unlike the comparisons, the name includes def, so def 1, ver1 2, ver2 3 formats
                // as "1.2.3".
                return string.Format("{0}.{1}.{2}", def, ver1, ver2);
            }
        }

        /// <summary>
        /// 版本号的减运算,只考虑二位版本号
        /// 返回值不为0时,该版本还需要更新
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        public static ClientVersion operator -(ClientVersion v1, ClientVersion v2)
        {
            // The result's def stays 0, and a null operand yields this all-zero difference. Each
            // part is subtracted separately without borrowing, so 1.3.5 minus 1.2.7 gives ver1 1
            // and ver2 -2.
            ClientVersion diff = new ClientVersion();
            if(v1 == null || v2 == null)
                return diff;
            diff.ver1 = v1.ver1 - v2.ver1;
            diff.ver2 = v1.ver2 - v2.ver2;
            return diff;
        }

        public override bool Equals(object obj)
        {
            if(obj == null || !(obj is ClientVersion))
                return false;
            var v = (ClientVersion) obj;
            return this.ver1 == v.ver1 && this.ver2 == v.ver2;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals, because equal ver1 and ver2 always give the same value;
            // collisions such as 1.0 and 0.100 are allowed by the hash contract.
            return (this.ver1 * 100 + this.ver2).GetHashCode();
        }

        public static bool operator ==(ClientVersion v1, ClientVersion v2)
        {
            // ReferenceEquals avoids recursing into this operator; two nulls are equal, and
            // exactly one null is unequal.
            if (ReferenceEquals(v1, v2))
                return true;
            if(ReferenceEquals(v1, null) || ReferenceEquals(v2, null))
                return false;
            return v1.ver1 == v2.ver1 && v1.ver2 == v2.ver2;
        }

        public static bool operator !=(ClientVersion v1, ClientVersion v2)
        {
            return !(v1 == v2);
        }

        public static bool operator <(ClientVersion v1, ClientVersion v2)
        {
            // With a null operand both < and > return false, so neither ordering holds.
            if(v1 == null || v2 == null)
                return false;
            // Orders by ver1 first and then by ver2, so 2.1 < 2.5 and 1.9 < 2.0.
            if (v1.ver1 < v2.ver1)
                return true;
            if (v1.ver1 == v2.ver1 && v1.ver2 < v2.ver2)
                return true;
            return false;
        }

        public static bool operator >(ClientVersion v1, ClientVersion v2)
        {
            if(v1 == null || v2 == null)
                return false;
            if (v1.ver1 > v2.ver1)
                return true;
            if (v1.ver1 == v2.ver1 && v1.ver2 > v2.ver2)
                return true;
            return false;
        }
    }

    public class VersionPair
    {
        public ClientVersion verFrom;
        public ClientVersion verTo;
        public int packSize;  //字节
    }
}
