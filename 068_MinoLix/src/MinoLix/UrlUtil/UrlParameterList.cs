/*
 * A serializable string-to-string dictionary that adds no members of its own.
 */
using System;
using System.Collections.Generic;

namespace MinoLix.UrlUtil
{
    [Serializable]
    public  class UrlParameterList :System.Collections.Generic.Dictionary <string,string >
    {
    }

}
