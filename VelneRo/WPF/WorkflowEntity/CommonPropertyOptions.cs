/*
 * Supplies the choice lists for property-grid drop-downs and builds icon-labelled tree nodes for
 * workflow entities. The list methods read the shared TaskHelper.Instance state (steps, parameters
 * and the sub-workflow dictionary) on every call, so they reflect whatever task is loaded at that
 * moment. Icons are converted from WinForms image lists into frozen WPF images and cached in two
 * static dictionaries. LoadTaskFormNodeIcon and LoadWorkFlowNodeIcon must run before GetTreeNode
 * or the icon getters, or those getters return null. GetTreeNode binds the node's text to the
 * entity's Name, so the label follows later property changes.
 */
using PropertyTools.DataAnnotations;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Studio.Class;
using BELTARIA.Studio.WPF.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Binding = System.Windows.Data.Binding;
using Image = System.Windows.Controls.Image;

namespace BELTARIA.Studio.WPF.WorkflowEntity
{
    public static class CommonPropertyOptions
    {
        #region Workflow Entity
        /// <summary>
        /// Chooses the list by TaskHelper.ListEntityType: step names, sub-workflow names other than
        /// "Main", or parameter names.
        /// </summary>
        public static List<string> GetPropertyDropDownList()
        {
            if (TaskHelper.ListEntityType == TaskHelper.DropDownListEntityType.Step)
            {
                string[] stepNames = new string[TaskHelper.Instance.Steps.Count];
                for (int i = 0; i < stepNames.Length; i++)
                {
                    stepNames[i] = TaskHelper.Instance.Steps[i].Name;
                }

                return stepNames.ToList();
            }
            else if (TaskHelper.ListEntityType == TaskHelper.DropDownListEntityType.Sub)
            {
                // The array has one slot for every dictionary entry except "Main"; for example,
                // entries Main, A and B give a two-slot array holding A and B in dictionary order.
                string[] stepNames = new string[TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count - 1];
                int currentIndex = 0;

                foreach (KeyValuePair<string, SubWorkflowEntity> entry in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
                {
                    if (entry.Key != "Main")
                    {
                        stepNames[currentIndex++] = entry.Key;
                    }
                }
                return stepNames.ToList();
            }
            else if (TaskHelper.ListEntityType == TaskHelper.DropDownListEntityType.Parameter)
            {
                string[] stepNames = new string[TaskHelper.Instance.Parameters.Count];
                for (int i = 0; i < stepNames.Length; i++)
                {
                    stepNames[i] = TaskHelper.Instance.Parameters[i].Name;
                }
                return stepNames.ToList();
            }
            // Reached for any ListEntityType other than Step, Sub or Parameter, so callers receive
            // null rather than an empty list.
            return null;
        }

        public static List<string> GetPropertyStepsDropdown()
        {
            string[] stepNames = new string[TaskHelper.Instance.Steps.Count];
            for (int i = 0; i < stepNames.Length; i++)
            {
                stepNames[i] = TaskHelper.Instance.Steps[i].Name;
            }

            return stepNames.ToList();
        }

        /// <summary>
        /// Wraps each parameter name in placeholder form; for example, parameter count becomes
        /// "${count}". TCAssignEntity offers these strings as its Parameter choices.
        /// </summary>
        public static List<string> GetEnterParametersDropdownList()
        {
            string[] parameters = new string[TaskHelper.Instance.Parameters.Count];
            for (int i = 0; i < parameters.Length; i++)
            {
                parameters[i] = "${" + TaskHelper.Instance.Parameters[i].Name + "}";
            }

            return parameters.ToList();
        }
        public static List<string> GetParametersDropdownList()
        {
            // The extra leading empty string offers a "no parameter" choice, so every name shifts
            // one place and slot i holds Parameters[i - 1].
            string[] parameters = new string[TaskHelper.Instance.Parameters.Count + 1];
            parameters[0] = "";
            for (int i = 1; i < parameters.Length; i++)
            {
                parameters[i] = TaskHelper.Instance.Parameters[i - 1].Name;
            }

            return parameters.ToList();
        }

        public static List<string> GetFunctionsList()
        {
            // A fixed set of comparison names, always returned in this order.
            return new[] { "less-than", "great-than", "equals", "unequals" }.ToList();
        }

        /// <summary>
        /// Uses the same "Main"-skipping logic as the Sub branch of GetPropertyDropDownList, but
        /// ignores ListEntityType.
        /// </summary>
        public static List<string> GetSubsList()
        {
            string[] stepNames = new string[TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic.Count - 1];
            int currentIndex = 0;
            foreach (KeyValuePair<string, SubWorkflowEntity> entry in TaskHelper.Instance.WorkFlowEntity.SubWorkflowEntityDic)
            {
                if (entry.Key != "Main")
                {
                    stepNames[currentIndex++] = entry.Key;
                }
            }
            return stepNames.ToList();
        }

        public static List<string> GetOnErrorCallType()
        {
            // Enum values as strings, in the order None, CallSub, CallStep.
            return new List<string>()
            {
                OnErrorCallType.None.ToString(),
                OnErrorCallType.CallSub.ToString(),
                OnErrorCallType.CallStep.ToString()
            };
        }

        public static List<string> GetOnErrorHalt()
        {
            // Enum values as strings, in the order None, True, False.
            return new List<string>()
            {
                OnErrorHalt.None.ToString(),
                OnErrorHalt.True.ToString(),
                OnErrorHalt.False.ToString()
            };
        }

        /// <summary>
        /// Builds a horizontal icon-plus-text header and stores the entity in Tag.
        /// </summary>
        public static TreeViewItem GetTreeNode(WorkflowImageIndex iconIndex, TCEntity entity, int subnodeIndex = -1)
        {
            var textBlockImp = new TextBlock();
            // With DataContext set to the entity, the label updates whenever the entity raises
            // PropertyChanged for Name.
            textBlockImp.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            textBlockImp.DataContext = entity;
            ImageSource iconImage;
            // The exact type comparison excludes subclasses of TCSubEntity, and a null entity
            // yields a null type here. In both cases the node uses the workflow icon for
            // iconIndex, and so does a sub entity whose subnodeIndex is -1.
            if (entity?.GetType() == typeof(TCSubEntity) && subnodeIndex != -1)
            {
                iconImage = GetIconForTaskformnode(MenuImageIndex.Sub);
            }
            else
            {
                iconImage = GetIconForWorkflownode(iconIndex);
            }
            var sp = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                Children = {
                    new Image
                    {
                        Source = iconImage,
                        Width = 12,
                        Height = 12,
                        Margin = new Thickness(0, 0, 4, 0)
                    },
                    textBlockImp
                }
            };
            return new TreeViewItem { Header = sp, Tag = entity };
        }

        #endregion
        #region Agent Studio Treeview Icon

        /// <summary>
        /// Convert source image.
        /// </summary>
        public static ImageSource ConvertToImageSource(System.Drawing.Image img)
        {
            // Round-trips the drawing through PNG bytes in memory.
            using (var ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Png);
                ms.Position = 0;

                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                // OnLoad reads the whole stream during EndInit, so the bitmap stays valid after
                // the MemoryStream is disposed at the end of the using block.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = ms;
                bitmap.EndInit();
                // Freezing makes the bitmap read-only and usable from any thread.
                bitmap.Freeze();

                return bitmap;
            }
        }

        /// <summary>
        /// Load the Task form tree node icons.
        /// </summary>
        public static void LoadTaskFormNodeIcon(System.Windows.Forms.ImageList imageList)
        {
            try
            {
                // Loads only once; later calls return at once and ignore the image list they are
                // given.
                if (dirTaskFormNodeIcons.Count > 0)
                    return;

                dirTaskFormNodeIcons.Clear();

                // Relies on the image list order: index 0 is Task through index 9 CustomerData.
                // Any exception, such as a missing index, is logged rather than thrown.
                dirTaskFormNodeIcons[MenuImageIndex.Task] = ConvertToImageSource(imageList.Images[0]);
                dirTaskFormNodeIcons[MenuImageIndex.Validity] =  ConvertToImageSource(imageList.Images[1]);
                dirTaskFormNodeIcons[MenuImageIndex.Channels] = ConvertToImageSource(imageList.Images[2]);
                dirTaskFormNodeIcons[MenuImageIndex.Schedule] = ConvertToImageSource(imageList.Images[3]);
                dirTaskFormNodeIcons[MenuImageIndex.Parameters] = ConvertToImageSource(imageList.Images[4]);
                dirTaskFormNodeIcons[MenuImageIndex.Steps] = ConvertToImageSource(imageList.Images[5]);
                dirTaskFormNodeIcons[MenuImageIndex.Workflow] = ConvertToImageSource(imageList.Images[6]);
                dirTaskFormNodeIcons[MenuImageIndex.Sub] = ConvertToImageSource(imageList.Images[7]);
                dirTaskFormNodeIcons[MenuImageIndex.Stylesheets] = ConvertToImageSource(imageList.Images[8]);
                dirTaskFormNodeIcons[MenuImageIndex.CustomerData] = ConvertToImageSource(imageList.Images[9]);       
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Load the work flow tree node icons.
        /// </summary>
        public static void LoadWorkFlowNodeIcon(System.Windows.Forms.ImageList imageList)
        {
            try
            {
                if (dirWorkflowNodeIcons.Count > 0)
                    return;

                dirWorkflowNodeIcons.Clear();

                // Needs thirteen images in this order, from index 0 (Main) to index 12 (Assign).
                dirWorkflowNodeIcons[WorkflowImageIndex.Main] = ConvertToImageSource(imageList.Images[0]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Sub] = ConvertToImageSource(imageList.Images[1]);
                dirWorkflowNodeIcons[WorkflowImageIndex.CallStep] = ConvertToImageSource(imageList.Images[2]);
                dirWorkflowNodeIcons[WorkflowImageIndex.CallSub] = ConvertToImageSource(imageList.Images[3]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Choose] = ConvertToImageSource(imageList.Images[4]);
                dirWorkflowNodeIcons[WorkflowImageIndex.WhenCondition] = ConvertToImageSource(imageList.Images[5]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Loop] = ConvertToImageSource(imageList.Images[6]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Halt] = ConvertToImageSource(imageList.Images[7]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Return] = ConvertToImageSource(imageList.Images[8]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Continue] = ConvertToImageSource(imageList.Images[9]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Otherwise] = ConvertToImageSource(imageList.Images[10]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Break] = ConvertToImageSource(imageList.Images[11]);
                dirWorkflowNodeIcons[WorkflowImageIndex.Assign] = ConvertToImageSource(imageList.Images[12]);
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(ex);
            }
        }

        public static ImageSource GetIconForWorkflownode(WorkflowImageIndex index)
        {
            // Returns a clone, so each caller gets its own modifiable copy rather than the shared
            // frozen image. It returns null when the icons are not loaded or the index has no
            // entry.
            if (dirWorkflowNodeIcons.TryGetValue(index, out var value))
            {
                return value.Clone();
            }
            return null;
        }


        public static ImageSource GetIconForTaskformnode(MenuImageIndex index)
        {
            if (dirTaskFormNodeIcons.TryGetValue(index, out var value))
            {
                return value.Clone();
            }
            return null;
        }

        /// <summary>
        /// Static caches that the Load methods fill and the getters read for the lifetime of the
        /// application domain.
        /// </summary>
        private static Dictionary<WorkflowImageIndex, ImageSource> dirWorkflowNodeIcons = new Dictionary<WorkflowImageIndex, ImageSource>();
        private static Dictionary<MenuImageIndex, ImageSource> dirTaskFormNodeIcons = new Dictionary<MenuImageIndex, ImageSource>();

        #endregion

    }
}
