/*
 * Hands out random integers from 1000 to 9998, since Next excludes its upper bound, using one
 * Random per object.
 */
using System;

namespace KnihovnaDatovychTridHlasovaniSVJ
{
    public class Nahodne_cislo
    {
        public Random random { get; private set; } = new Random();

        //Konstruktor
        public Nahodne_cislo()
        {
        }

        public int VratNahodneCislo()
        {
            return random.Next(1000, 9999);
        }
    }
}
