using CL.CyvaVio.HyperRenta.Entity;
using Xunit;

namespace HyperRenta.Tests
{
    public class ConfigRliDtoTests
    {
        [Fact]
        public void ToNode_LlevaElIdEnTagYLaDescripcionEnTexto()
        {
            // The middle argument, 3, does not appear in the node checked here.
            var node = new ConfigRliDto(7, 3, "Ingresos").ToNode();

            Assert.Equal(7, node.Tag);
            Assert.Equal("Ingresos", node.Text);
            Assert.Null(node.Parent);
        }
    }
}
