/*
 * Holds one static Random instance that callers share instead of creating their own.
 */
using System;

namespace GameHelper
{
    public class RandomCreator
    {
        public static Random randomInstance = new Random();
    }
}
