using Microsoft.Win32;

namespace PELDEBEX.Utils.Win32
{
}
