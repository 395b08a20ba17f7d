/*
 * Declares the Action enumeration, whose only member is Load.
 */
using System;

namespace Accounting
{
    public enum Action
    {
        Load
    }
}
