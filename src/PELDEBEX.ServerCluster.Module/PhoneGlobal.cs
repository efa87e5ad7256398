/*
 * Static lists of phone statuses and stages that stay null until assigned; each assignment
 * replaces the list every reader sees.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Module
{
	public class PhoneGlobal
	{
		private static IList<PhoneStatus> g_phoneStatuses;
		/// <summary>
		/// 保存全局的
		/// </summary>
		public static IList<PhoneStatus> PhoneStatuses { get => g_phoneStatuses; set => g_phoneStatuses = value; }

		private static IList<PhoneStage> g_phoneStages;
		/// <summary>
		/// 全局字段
		/// </summary>
		public static IList<PhoneStage> PhoneStages { get => g_phoneStages; set => g_phoneStages = value; }
	}
}
