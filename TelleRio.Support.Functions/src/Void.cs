/*
 * An empty class with only a public parameterless constructor and no data or behavior.
 */
using System;

namespace TelleRio.Support.Functions
{
    public class Void
    {
        public Void()
        {

        }
    }
}
