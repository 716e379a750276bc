/*
 * Holds one shared static integer limit, read and set with no validation; it starts at zero until
 * set.
 */
namespace Licence
{
    public static class Limity
    {
        static int _maxPocetJednotek;
        public static int MaxPocetJednotek {
            get { return _maxPocetJednotek; }
            set { _maxPocetJednotek = value; }
        }
    }
}
