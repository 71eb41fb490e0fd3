using System.Windows.Forms;

namespace System.ComponentModel
{
    internal static class ControlExtension
    {
        /// <summary>
        /// Позволяет проверить, в каком режиме отображения находится компонент
        /// </summary>
        /// <param name="component">Проверяемый компонент</param>
        /// <returns>True - в дизайне, False - в противном случае</returns>
        public static bool IsInDesignMode(IComponent component)
        {
            bool isDesignMode = false;

            if (component != null)
            {
                // A sited component reports its site's mode. An unsited control asks its parent,
                // climbing until it reaches a sited ancestor. A null component, or a non-control
                // without a site, yields false.
                var site = component.Site;
                if (site != null)
                {
                    isDesignMode = site.DesignMode;
                }
                else if (component is Control)
                {
                    var control = (Control)component;
                    var parent = control.Parent;
                    isDesignMode = IsInDesignMode(parent);
                }
            }

            return isDesignMode;
        }
    }
}
