/*
 * Describes a property page. SetObjects takes the edited object and GetObjects returns an object,
 * while Apply, Cancel and Hide act on the page. Width, height, a dirty flag and a title describe
 * it to its host.
 */
namespace Elredex.GIS.Desktop.Framework
{
    public interface IPropertyPage
    {
        void Apply();
        void Cancel();
        void Hide();
        void SetObjects(object @object);
        object GetObjects { get; }

        int PageWidth { get;}
        int PageHeight { get;}
        bool IsPageDirty { get; }
        string Title { get; set; }
    }
}
