/*
 * Declares an empty class named async that holds no members.
 */
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Svg;

namespace TormeTec
{
    class async
    {
    }
}
