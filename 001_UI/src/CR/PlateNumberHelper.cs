/*
 * Validates Chinese licence plate strings by length, prefix and character rules, and classifies
 * them as new-energy or police plates. It also tests raw plate text for being empty, all letters,
 * or one repeated character. IsCarPlateNumber and IsNewEnergyCarPlateNumber share the same steps.
 * They strip spaces and uppercase, then reject strings made of one repeated character. They then
 * accept only 7 characters, or 8 with a WJ or 临J prefix or a D or F at index 2 or 7, and then
 * apply the regex patterns. IsPolicePlate runs IsCarPlateNumber first and only then inspects the
 * shape. The class keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UI.CR
{
    /// <summary>
    /// 车牌相关操作辅助类
    /// </summary>
    public class PlateNumberHelper
    {
        /// <summary>
        /// 是否是车牌号
        /// </summary>
        /// <param name="plateNumber">车牌号</param>
        /// <returns></returns>
        public static bool IsCarPlateNumber(string plateNumber)
        {
            bool has = false;
            if (plateNumber == null || plateNumber.Replace(" ", "").Length <= 0)
                return false;
            //车牌号统一大写,并且一处掉空白字符
            plateNumber = plateNumber.Replace(" ", "").ToUpper();
            // A string of one repeated character, such as "AAAAAAA", never sets has, and neither
            // does a single character. Either one fails here and skips the later checks.
            for (int i = 1; i < plateNumber.Length; i++)
            {
                if (plateNumber[i - 1] != plateNumber[i])
                {
                    has = true;
                    break;
                }
            }
            if (has)
            {
                // Eight-character plates pass only with a WJ or 临J prefix, or a D or F at index 2
                // or the last index. Every length other than 7 and 8 is rejected before any regex
                // runs.
                switch (plateNumber.Length)
                {
                    case 7:
                        has = true;
                        break;
                    case 8:
                        if (plateNumber.Substring(0, 2) == "WJ" || plateNumber.Substring(0, 2) == "临J")
                        {
                            has = true;
                        }
                        else if (plateNumber[2] == 'D' || plateNumber[2] == 'F' || plateNumber[7] == 'D' || plateNumber[7] == 'F')
                        {
                            has = true;
                        }
                        else
                        {
                            has = false;
                        }
                        break;
                    default:
                        has = false;
                        break;
                }
            }

            if (has)
            {
                // 排除非法字符
                Regex numberP = new Regex("[^0-9A-Za-z京津冀晋蒙辽吉黑沪苏浙皖闽赣鲁豫鄂湘粤桂琼渝川贵云藏陕甘青宁新港澳台警使武领学民航临]");
                // 普通车牌、使馆车、港澳车、农用车的规则
                Regex normalP = new Regex(@"^[A-Z0-9\u4e00-\u9fa5]{2}[A-Z0-9]{4}[A-Z0-9\u4e00-\u9fa5]{1}[A-Z0-9]?$");
                // 新能源车牌规则
                Regex newEnergyP = new Regex(@"^[A-Z0-9]{2}[\u4e00-\u9fa5]{1}[A-Z0-9]{3}[A-Z0-9\u4e00-\u9fa5]{1}[A-Z0-9]?$");
                //武警车牌规则
                Regex policeP = new Regex(@"^[A-Z]{2}[0-9]{5}$");
                // The plate must contain no character outside numberP's allowed set and must match
                // either layout. Example: "粤B12345" splits into 粤B, 1234, 5 under normalP and
                // passes.
                has = !numberP.IsMatch(plateNumber) && (normalP.IsMatch(plateNumber) || newEnergyP.IsMatch(plateNumber));
            }
            return has;
        }
        /// <summary>
        /// 是否是新能源车牌号
        /// </summary>
        /// <param name="plateNumber">车牌号</param>
        /// <returns></returns>
        public static bool IsNewEnergyCarPlateNumber(string plateNumber)
        {
            bool has = false;
            bool isNewEnergyCarPlate = false;
            if (plateNumber == null || plateNumber.Replace(" ", "").Length <= 0)
                return false;
            //车牌号统一大写,并且一处掉空白字符
            plateNumber = plateNumber.Replace(" ", "").ToUpper();
            for (int i = 1; i < plateNumber.Length; i++)
            {
                if (plateNumber[i - 1] != plateNumber[i])
                {
                    has = true;
                    break;
                }
            }
            if (has)
            {
                switch (plateNumber.Length)
                {
                    case 7:
                        has = true;
                        break;
                    case 8:
                        if (plateNumber.Substring(0, 2) == "WJ" || plateNumber.Substring(0, 2) == "临J")
                        {
                            has = true;
                        }
                        else if (plateNumber[2] == 'D' || plateNumber[2] == 'F' || plateNumber[7] == 'D' || plateNumber[7] == 'F')
                        {
                            has = true;
                            // Only this branch sets the flag, so 7-character plates and WJ or 临J
                            // plates always come back false. Example: "粤AD12345" has D at index 2
                            // and matches normalP as 粤A, D123, 4, 5, so the result is true.
                            isNewEnergyCarPlate = true;
                        }
                        else
                        {
                            has = false;
                        }
                        break;
                    default:
                        has = false;
                        break;
                }
            }

            if (has)
            {
                // 普通车牌、使馆车、港澳车、农用车的规则
                Regex normalP = new Regex(@"^[A-Z0-9\u4e00-\u9fa5]{2}[A-Z0-9]{4}[A-Z0-9\u4e00-\u9fa5]{1}[A-Z0-9]?$");
                // 新能源车牌规则
                Regex newEnergyP = new Regex(@"^[A-Z0-9]{2}[\u4e00-\u9fa5]{1}[A-Z0-9]{3}[A-Z0-9\u4e00-\u9fa5]{1}[A-Z0-9]?$");
                has = normalP.IsMatch(plateNumber) || newEnergyP.IsMatch(plateNumber);
            }
            // The flag counts only when the pattern check in the block above also passed.
            return has ? isNewEnergyCarPlate:false;
        }
        /// <summary>
        /// 车牌号码不为空且全为字母（有第一位为汉字，允许去掉再判断）
        /// </summary>
        /// <param name="CPH"></param>
        /// <returns></returns>
        public static bool IsCphAllEnOrEmpty(string CPH)
        {
            if (CPH == null || CPH.Trim().Length <= 0)
                return true;
            string chs = CPH.Trim();
            //排除首位汉字的情况
            if (chs[0] >= 0x4E00 && chs[0] <= 0x9FBB)
            {
                chs = chs.Remove(0, 1);
            }
            if (Regex.IsMatch(chs, @"[^a-z]", RegexOptions.IgnoreCase))
                return false;
            return true;
        }
        /// <summary>
        /// 所有数字相同(包括空不包括仅剩一位汉字)
        /// </summary>
        /// <param name="CPH"></param>
        /// <returns></returns>
        public static bool IsCphAllSameOrEmpty(string CPH)
        {
            if (CPH == null || CPH.Trim().Length <= 0)
                return true;
            string chs = CPH.Trim();
            //排除首位汉字的情况
            if (chs[0] >= 0x4E00 && chs[0] <= 0x9FBB)
            {
                chs = chs.Remove(0, 1);
            }
            // Compares each character with the first. After dropping a leading Chinese character,
            // "粤" alone and "京1111" both return true.
            for (int i = 1; i < chs.Length; i++)
            {
                if (chs[0] != chs[i])
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 是否是武警车牌
        /// </summary>
        /// <param name="CPH"></param>
        /// <returns></returns>
        public static bool IsPolicePlate(string CPH)
        {
            if (!IsCarPlateNumber(CPH)) return false;
            CPH = CPH.Replace(" ", "");
            // Length 8 is counted after removing spaces; such a plate is police when its first
            // character is W or J in either case. Seven-character plates are police when they end
            // in 警, or when they consist of two letters followed by five letters or digits.
            if (CPH.Length == 8)
            {
                return Regex.IsMatch(CPH, @"^[WJ]", RegexOptions.IgnoreCase);
            }
            else if (CPH.EndsWith("警"))
            {
                return true;
            }
            return Regex.IsMatch(CPH, @"^[A-Z]{2}[0-9A-Z]{5}$", RegexOptions.IgnoreCase);
        }
    }
}
