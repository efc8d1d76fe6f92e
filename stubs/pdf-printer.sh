#!/usr/bin/env bash
# 替代件：打印机的替身。没有打印机时 Mono 的打印预览会抛出 InvalidPrinterException，
# 这里用 CUPS 与 cups-pdf 建一个真实的 PDF 打印队列并设为默认，打印的页面以 PDF 文件落在 ~/PDF。
# 用法：bash stubs/pdf-printer.sh（以 root 运行）
set -e
if ! command -v cupsd >/dev/null || [ ! -f /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups printer-driver-cups-pdf >/dev/null
fi
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 20); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.5; done
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
