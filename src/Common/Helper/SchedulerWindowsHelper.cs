/*
 * Creates or updates Windows Task Scheduler tasks through the TaskScheduler managed wrapper, so
 * that each task runs a given executable. Both methods open a TaskService and look the task up by
 * name. They then either rewrite the actions of the existing definition or build a new one, and
 * register it in the root folder under that name. For a new task, ScheduleAndStart also configures
 * it to run with highest privileges for a group, and it runs the task right after registration.
 * Any failure is logged and reported as false.
 */
using Microsoft.Win32.TaskScheduler;
using System;

namespace Common.Helper
{
    public static class SchedulerWindowsHelper
    {
        public static bool Schedule(string taskName, string executablePath, params Trigger[] triggers)
        {
            try
            {
                using (var ts = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    var currentTask = ts.GetTask(taskName);

                    // An existing task keeps its triggers, settings and principal and only has its
                    // actions replaced, so the triggers passed in take effect only when the task
                    // is first created.
                    if (currentTask != null)
                    {
                        var task = currentTask.Definition;
                        task.Actions.Clear();
                        task.Actions.Add(new ExecAction(executablePath, null, null));

                        ts.RootFolder.RegisterTaskDefinition(taskName, task);
                    }
                    else
                    {
                        var task = ts.NewTask();
                        task.RegistrationInfo.Description = taskName;

                        // With no triggers passed, the new task is registered without any, so
                        // nothing in its definition starts it on a schedule.
                        foreach (var trigger in triggers)
                        {
                            task.Triggers.Add(trigger);
                        }

                        task.Actions.Add(new ExecAction(executablePath, null, null));
                        ts.RootFolder.RegisterTaskDefinition(taskName, task);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        public static bool ScheduleAndStart(string taskName, string executablePath)
        {
            try
            {
                using (var ts = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    var currentTask = ts.GetTask(taskName);

                    // As in Schedule, an existing task only has its action replaced, and it is
                    // then run with the settings it already has.
                    if (currentTask != null)
                    {
                        var task = currentTask.Definition;
                        task.Actions.Clear();
                        task.Actions.Add(new ExecAction(executablePath, null, null));

                        ts.RootFolder.RegisterTaskDefinition(taskName, task);
                    }
                    else
                    {
                        var task = ts.NewTask();
                        task.RegistrationInfo.Description = taskName;
                     
                        task.Actions.Add(new ExecAction(executablePath, null, null));
                        task.Settings.Volatile = false;
                        task.Settings.AllowDemandStart = true;
                        task.Settings.Compatibility = TaskCompatibility.V2_3;
                        task.Settings.DisallowStartIfOnBatteries = false;
                        task.Settings.DisallowStartOnRemoteAppSession = false;
                        task.Settings.Enabled = true;
                        task.Settings.Hidden = false;
                        task.Settings.StopIfGoingOnBatteries = false;

                        // The task runs elevated for the group named by the global property,
                        // falling back to "Administrators" when that property is null or empty.
                        task.Principal.RunLevel = TaskRunLevel.Highest;
                        var groupID = GlobalProperties.GlobalProperty.Instance().GroupIDForAutomaticExecution;
                        task.Principal.GroupId = string.IsNullOrEmpty(groupID) ? "Administrators" : groupID;
                        ts.RootFolder.RegisterTaskDefinition(taskName, task);
                    }

                    // A newly registered task is fetched again by name because the earlier lookup
                    // returned null; an existing task object is run directly.
                    if (currentTask == null) currentTask = ts.GetTask(taskName);

                    if (currentTask != null)
                    {
                        currentTask.Run();
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
    }
}
