/*
 * Declares a provider returning a cell content object and its type string.
 */
namespace MelbeNor.guiComp {
    public interface IfCellContent {
        beans.CellContent GetContent();
        string GetContentType();
    }
}
