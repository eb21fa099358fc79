using System;
using System.Windows.Forms;

namespace valsaVia.Domain
{
    internal class FormExtendedToolboxItems : Form
    {
    }
}
