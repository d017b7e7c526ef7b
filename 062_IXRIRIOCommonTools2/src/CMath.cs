/*
 * Static helpers that compute in place on a parameter list: each reads operands from list entries,
 * writes results back into entries (usually the first) and returns true whatever the inputs are.
 * Entries are read and written through doubleValue, IntValue/intValue and Value, so the list
 * serves as both input and output.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using IXRIRIO.DeviceModule;

//================================================================================

namespace IXRIRIO.CommonTools2 {
    public class CMath {
        [FunctionType(FunctionTypes.General)]
        public static bool MathMUL([ListSize(2, 3)] CParameterDataList a_params)
        {
            // With two entries the first is both operand and result (a0 = a0 * a1); with more, a0
            // = a1 * a2 and a0's old value is ignored, e.g. [x, 4, 3] gives 12. DIV, SUB and ADD
            // use the same two forms.
            if (a_params.Count == 2)
            {
                a_params[0].doubleValue = a_params[0].doubleValue * a_params[1].doubleValue;
            }
            else
            {
                a_params[0].doubleValue = a_params[1].doubleValue * a_params[2].doubleValue;
            }
            return true;
        }

        [FunctionType(FunctionTypes.General)]
        public static bool MathDIV([ListSize(2, 3)] CParameterDataList a_params)
        {
            if (a_params.Count == 2)
            {
                a_params[0].doubleValue = a_params[0].doubleValue / a_params[1].doubleValue;
            }
            else
            {
                a_params[0].doubleValue = a_params[1].doubleValue / a_params[2].doubleValue;
            }
            return true;
        }

        [FunctionType(FunctionTypes.General)]
        public static bool MathSUB([ListSize(2, 3)] CParameterDataList a_params)
        {
            if (a_params.Count == 2)
            {
                a_params[0].doubleValue = a_params[0].doubleValue - a_params[1].doubleValue;
            }
            else
            {
                a_params[0].doubleValue = a_params[1].doubleValue - a_params[2].doubleValue;
            }
            return true;
        }


        [FunctionType(FunctionTypes.General)]
        public static bool MathADD([ListSize(2, 3)] CParameterDataList a_params)
        {
            if (a_params.Count == 2)
            {
                a_params[0].doubleValue = a_params[0].doubleValue + a_params[1].doubleValue;
            }
            else
            {
                a_params[0].doubleValue = a_params[1].doubleValue + a_params[2].doubleValue;
            }
            return true;
        }

        [FunctionType(FunctionTypes.General)]
        public static bool MathSETEx([ListSize(1, int.MaxValue)] CParameterDataList a_data)
        {
            // The layout is a group count followed by groups of (target count, value, targets...);
            // e.g. [2, 2, 7, a, b, 1, 0, c] sets a and b to 7 and c to 0, leaving p at 8.
            int count = a_data[0].IntValue;
            int p = 1;
            for (Int32 i = 0; i < count; i++)
            {
                Int32 dwords = a_data[p].IntValue;
                p++;
                double setValue = a_data[p].doubleValue;
                p++;
                for (Int32 j = 0; j < dwords; j++)
                {
                    a_data[p].doubleValue = setValue;
                    p++;
                }
            }
            return true;
        }


        [FunctionType(FunctionTypes.General)]
        public static bool StringAdd([ListSize(1, int.MaxValue)] CParameterDataList a_data)
        {
            // Appends each later entry's Value to entry 0 in list order; a one-entry list is left
            // unchanged.
            for (int i = 1; i < a_data.Count; i++)
            {
                a_data[0].Value += a_data[i].Value;
            }
            return true;
        }

        [FunctionType(FunctionTypes.StringEvent)]
        public static bool stringCopy([ListSize(2, 2)] CParameterDataList a_data)
        {
            a_data[0].Value = a_data[1].Value;
            return true;
        }

        [FunctionType(FunctionTypes.StringEvent)]
        public static bool getNameFromValue([ListSize(4, int.MaxValue)] CParameterDataList a_data)
        {
            // The layout is [result, lookup value, pair count, (key, name) pairs..., default
            // name]; the first key exactly equal to the lookup value wins, e.g. [r, 2, 2, 1, A, 2,
            // B, none] stores B, and with no match the last entry is stored.
            string name = a_data[a_data.Count - 1].Value;
            double value = a_data[1].doubleValue;
            int count = a_data[2].intValue;
            int p = 3;
            for (int i = 0; i < count; i++)
            {
                if (a_data[p].doubleValue == value)
                {
                    name = a_data[p + 1].Value;
                    break;
                }
                p += 2;
            }
            a_data[0].Value = name;
            return true;
        }

        [FunctionType(FunctionTypes.StringEvent)]
        public static bool MathTruncateSetEx([ListSize(3, int.MaxValue)] CParameterDataList a_data)
        {
            // The layout is [min, max, count, values...]; each value is clamped in place, e.g. min
            // 0 and max 10 turn -3, 5, 12 into 0, 5, 10. The max check runs second, so if min
            // exceeds max every value ends at max.
            int p = 0;
            double min = a_data[p].doubleValue;     p++;
            double max = a_data[p].doubleValue;     p++;
            int count = a_data[p].IntValue;
            p++;
            for (Int32 i = 0; i < count; i++)
            {
                if (a_data[p].doubleValue < min)
                {
                    a_data[p].doubleValue = min;
                }
                if (a_data[p].doubleValue > max)
                {
                    a_data[p].doubleValue = max;
                }
                p++;
            }
            return true;
        }
    }
}
