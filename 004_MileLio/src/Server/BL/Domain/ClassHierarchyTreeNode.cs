using MileLio.Commons.ClassExplorerUtils;
using System.Collections.Generic;

namespace MileLio.Server.BL.Domain
{
    /// <summary>
    /// Esta clase ofrece la posibilidad de dado un árbol HierarchyTree visualizar la llamada a los elementos planos que pueden ser instanciados
    /// por un lenguaje de Reglas genérico.
    /// </summary>
    public class ClassHierarchyTreeNode
    {
        public List<ClassHierarchyTreeNode> Properties
        {
            get;
            set;
        }
        public ClassHierarchyTreeNode()
        {
            Properties = new List<ClassHierarchyTreeNode>();
        }

        public static ClassHierarchyTreeNode CeateStructure(object subject)
        {
            ClassHierarchyTreeNode root = new ClassHierarchyTreeNode();
            // Type.GetType with only a full name resolves types in the calling assembly or
            // mscorlib; for other assemblies clase is null and any later reflection call on it
            // throws.
            ExploradorClase exp = new ExploradorClase(subject.GetType().FullName);
            
            // The root is returned with an empty Properties list; the explorer built above is not
            // read.
            return root;
        }
    }
}
