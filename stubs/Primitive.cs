// Stands in for the Small Basic library: a value that is a number or a text, as the program's
// variables hold them.
namespace Microsoft.SmallBasic.Library {
    public struct Primitive {
        private readonly object value;

        private Primitive(object value) {
            this.value = value;
        }

        public static implicit operator Primitive(double number) {
            return new Primitive(number);
        }

        public static implicit operator Primitive(string text) {
            return new Primitive(text);
        }

        // A value that is not a number counts as zero.
        internal double ToNumber() {
            // A numeric text such as "5" counts as zero in this stub, unlike Small Basic, which
            // reads it as 5.
            return value is double ? (double)value : 0d;
        }

        public static bool ConvertToBoolean(Primitive primitive) {
            // "true" in any other case gives false in this stub, unlike Small Basic, which ignores
            // case here.
            return primitive.ToString() == "True";
        }

        private static Primitive FromBoolean(bool condition) {
            return condition ? "True" : "False";
        }

        // Two numbers are added; otherwise both sides are joined as text.
        public static Primitive operator +(Primitive left, Primitive right) {
            // A numeric text such as "5" plus 1 gives "51" in this stub, while Small Basic adds
            // them to 6.
            if (left.value is double && right.value is double) {
                return left.ToNumber() + right.ToNumber();
            }
            return left.ToString() + right.ToString();
        }

        public static Primitive operator -(Primitive left, Primitive right) {
            return left.ToNumber() - right.ToNumber();
        }

        public static Primitive operator *(Primitive left, Primitive right) {
            return left.ToNumber() * right.ToNumber();
        }

        public static Primitive operator /(Primitive left, Primitive right) {
            return left.ToNumber() / right.ToNumber();
        }

        public static Primitive operator -(Primitive operand) {
            return -operand.ToNumber();
        }

        // Two numbers are compared as numbers; otherwise the texts are compared.
        public static Primitive operator ==(Primitive left, Primitive right) {
            if (left.value is double && right.value is double) {
                return FromBoolean(left.ToNumber() == right.ToNumber());
            }
            return FromBoolean(left.ToString() == right.ToString());
        }

        public static Primitive operator !=(Primitive left, Primitive right) {
            return FromBoolean(!ConvertToBoolean(left == right));
        }

        public static Primitive operator <(Primitive left, Primitive right) {
            return FromBoolean(left.ToNumber() < right.ToNumber());
        }

        public static Primitive operator >(Primitive left, Primitive right) {
            return FromBoolean(left.ToNumber() > right.ToNumber());
        }

        public static Primitive operator <=(Primitive left, Primitive right) {
            return FromBoolean(left.ToNumber() <= right.ToNumber());
        }

        public static Primitive operator >=(Primitive left, Primitive right) {
            return FromBoolean(left.ToNumber() >= right.ToNumber());
        }

        public override string ToString() {
            return System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
