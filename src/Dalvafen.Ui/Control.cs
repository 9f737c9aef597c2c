namespace Dalvafen.Ui
{
    // The common controls of the suite
    public class Control : System.Windows.Forms.Control
    {
    }
}
