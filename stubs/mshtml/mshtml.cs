// Stand-in for the browser's COM document interface (MSHTML), which no package registry serves.
// It holds only what the launcher calls, so the window code compiles off Windows; on Windows the
// launcher's project file takes the real MSHTML interop instead, and the browser control hands in
// the real document.
namespace mshtml
{
    public interface HTMLDocument
    {
        IHTMLElement getElementById(string v);
    }

    public interface IHTMLElement
    {
        void click();
    }
}
