/*
 * Handler signature for events that hand over a named result control.
 */
namespace ZenroZo.AlveZa
{
    public delegate void SQLResultEventHander(string Name, System.Windows.Forms.Control ResultControl);
}
