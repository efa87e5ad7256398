
namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// 密钥数据访问接口
    /// </summary>
    public interface ISecretDataDao
    {
        /// <summary>
        /// 读取密钥文件
        /// </summary>
        /// <returns>密钥文件</returns>
        SecretData Load();

        /// <summary>
        /// 更新密钥
        /// </summary>
        void Update(SecretData secretData);
    }
}
